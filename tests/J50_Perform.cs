/*
 * Perform.OnMainThread queues actions that run one per frame; of 105 queued only 100 run, even
 * after 211 steps.
 */
using UnityEngine;
using Xunit;

public class J50_Perform : World
{
    [Fact]
    public void One_queued_task_runs_a_frame_and_at_most_100_wait()
    {
        Obj("Perform").AddComponent<Perform>();
        int ran = 0;
        for (int i = 0; i < 105; i++) Perform.OnMainThread(() => ran++);
        Host.Step();
        Assert.Equal(1, ran);
        Host.Step(0.02f, 10);
        Assert.Equal(11, ran);
        Host.Step(0.02f, 200);
        Assert.Equal(100, ran);
    }
}
