/*
 * Turns off every skinned and plain mesh renderer under this object when it is show_distance or
 * more from the main camera, and turns them on again within range. The distance is checked once
 * per show_time second rather than every frame.
 */
using UnityEngine;

public class Player_Texture : MonoBehaviour {

    Camera gameCamera;

    public float show_distance = 60.0f;

    SkinnedMeshRenderer[] _SkinnedMeshRenderers;
    MeshRenderer[] _MeshRenderers;

    bool mIsVisible;

    float show_time = 1.0f;
    float check_time = 0;

    void Start()
    {
        gameCamera = Camera.main;
        _SkinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
        _MeshRenderers = GetComponentsInChildren<MeshRenderer>();

        SetVisible(true);
    }


    void Update()
    {
        check_time += Time.deltaTime;
        if (check_time >= show_time)
        {
            check_time = 0;
            float distance = Vector3.Distance(gameCamera.transform.position, transform.position);

            bool visible = false;
            if (distance < show_distance)
                visible = true;

            // Renderers are only touched when visibility flips. With show_distance 60, an object
            // 75 units away is hidden once, and the renderers stay untouched on later checks until
            // it comes closer than 60.
            if (mIsVisible != visible)
                SetVisible(visible);
        }

    }

    void SetVisible(bool val)
    {
        mIsVisible = val;
        foreach (SkinnedMeshRenderer _SkinnedMeshRenderer in _SkinnedMeshRenderers)
        {
            _SkinnedMeshRenderer.enabled = mIsVisible;
        }

        foreach (MeshRenderer _MeshRenderer in _MeshRenderers)
        {
            _MeshRenderer.enabled = mIsVisible;
        }
    }

}
