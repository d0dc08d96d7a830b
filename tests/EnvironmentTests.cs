using UnityEngine;
using Xunit;

public class EnvironmentTests : SceneTest
{
    [Fact]
    public void BoatBobsAndRollsAroundItsStartHeight()
    {
        var boat = new GameObject("Boat");
        boat.transform.position = new Vector3(0, 2, 0);
        boat.AddComponent<Boat>();
        float lowest = 2, highest = 2, roll = 0;
        for (int i = 0; i < 400; i++)
        {
            EngineHost.Frame();
            lowest = System.Math.Min(lowest, boat.transform.position.y);
            highest = System.Math.Max(highest, boat.transform.position.y);
            float z = boat.transform.localEulerAngles.z;
            roll = System.Math.Max(roll, z > 180 ? 360 - z : z);
        }
        Assert.InRange(highest, 2.19f, 2.2f);
        Assert.InRange(lowest, 1.8f, 1.81f);
        Assert.InRange(roll, 2.9f, 3.01f);
    }
}
