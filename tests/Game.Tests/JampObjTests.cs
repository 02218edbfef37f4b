/*
 * Drives JampObj directly. One test steps a single jump cycle and checks its wait, rise, end and
 * reset. The other serializes an object two updates in through the java.io stream wrappers over a
 * MemoryStream, reads it into a fresh copy and compares every field.
 */
using System.IO;
using game_kasa;
using Xunit;

public class JampObjTests
{
    [Fact]
    public void OneJumpWaitsRisesFallsAndResets()
    {
        // With these arguments, the asserts below expect py to start at 1000, two grounded
        // updates, ten airborne updates rising about 80000, then nine more false updates before
        // Update returns true.
        JampObj jump = new JampObj(1000, 80000, 10, 2);
        Assert.False(jump.Update());
        Assert.False(jump.ChAir());
        Assert.False(jump.Update());
        Assert.Equal(1000, jump.py);                 // still during the wait
        int top = jump.py;
        for (int i = 0; i < 10; i++)
        {
            Assert.False(jump.Update());
            Assert.True(jump.ChAir());
            top = System.Math.Max(top, jump.py);
        }
        Assert.InRange(top - 1000, 79000, 81000);    // rose by DIS and stopped
        for (int i = 0; i < 9; i++)
            Assert.False(jump.Update());
        Assert.True(jump.Update());                  // the cycle ends and starts again
        Assert.Equal(1000, jump.py);
        Assert.Equal(-2, jump.frame);
    }

    [Fact]
    public void SerializeRoundTrips()
    {
        JampObj jump = new JampObj(500, 30000, 8, 0);
        jump.Update();
        jump.Update();
        MemoryStream ms = new MemoryStream();
        jump.Serialize(new java.io.OutputStream(ms));
        JampObj copy = new JampObj();
        copy.Deserialize(new java.io.InputStream(new MemoryStream(ms.ToArray())));
        Assert.Equal(new[] { jump.py, jump.init_py, jump.vy, jump.ay, jump.DIS, jump.TIME, jump.frame, jump.wait },
                     new[] { copy.py, copy.init_py, copy.vy, copy.ay, copy.DIS, copy.TIME, copy.frame, copy.wait });
    }
}
