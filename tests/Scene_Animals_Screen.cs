/*
 * Builds the animal screen for tests. The object stays inactive while Scene_Animals gets 26 animal
 * transforms with matching names, its button and label children, and four status labels with a
 * UILabel each. It also gets a failed/success pair of level-up labels and a Facebook button whose
 * child label has a UILabel. Only then is the object activated, so the component starts with every
 * reference filled in.
 */
using UnityEngine;

/// <summary>The animal screen (Scene_Animals) as its scene holds it: 26 animals, buttons, labels, panels.</summary>
public static class Scene_Animals_Screen
{
    /// <summary>
    /// Makes a plain, untagged object under the parent.
    /// </summary>
    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    public static Scene_Animals Build()
    {
        var screen = new GameObject("Scene Animals");
        // While the object is inactive, Awake and OnEnable wait until the activation at the end,
        // after every field has been assigned.
        screen.SetActive(false);
        var s = screen.AddComponent<Scene_Animals>();
        screen.AddComponent<AudioSource>();
        s.animals = new Transform[26];
        s.animals_name = new string[26];
        for (int i = 0; i < 26; i++) { s.animals[i] = Child(screen, "Animal " + i).transform; s.animals_name[i] = "Animal " + i; }
        s.animal_label = Child(screen, "Label Animal");
        s.button_escape_animals_label = Child(screen, "Label Escape");
        s.button_attack_animals_label = Child(screen, "Label Attack");
        s.button_buy = Child(screen, "Button Buy");
        s.button_play = Child(screen, "Button Play");
        s.button_upgrade = Child(screen, "Button Upgrade");
        s.button_restore = Child(screen, "Button Restore");
        s.button_lock = Child(screen, "Button Lock");
        s.label_blackTiger = Child(screen, "Label BlackTiger");
        s.label_blackTiger.AddComponent<UILabel>();
        s.obj_select_animals = Child(screen, "Select Animals");
        s.obj_animal_status = Child(screen, "Animal Status");
        s.obj_levelup = Child(screen, "Level Up");
        // Index 0 is the failure label and index 1 the success label.
        s.label_levelupResult = new[] { Child(screen, "Label Failed"), Child(screen, "Label Success") };
        s.label_animal_status_title = Child(screen, "Label Status Title");
        s.label_animal_status = new GameObject[4];
        // The assignment in parentheses stores each label in the array and also gives it its
        // UILabel.
        for (int i = 0; i < 4; i++) (s.label_animal_status[i] = Child(screen, "Label Status " + i)).AddComponent<UILabel>();
        s.button_attack_levelUp = Child(screen, "Button Attack Level Up");
        s.button_facebook = Child(screen, "Button Facebook");
        Child(s.button_facebook, "Label").AddComponent<UILabel>();
        screen.SetActive(true);
        return s;
    }
}
