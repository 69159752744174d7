/*
 * xUnit tests that set up a Platform through Connect, which asserts that every setup call returns
 * 0. They then check return codes, run status, position and velocity after moves, deinit and stop.
 * Wait polls status every 10 ms, at most 300 times, so a move that never settles fails after about
 * three seconds.
 */
using System.Threading;
using platformdll;
using Xunit;

public class PlatformTests
{
    readonly Platform p = new Platform();

    void Connect()
    {
        Assert.Equal(0, p.S_init());
        Assert.Equal(0, p.S_usb());
        Assert.Equal(0, p.S_find0());
        Assert.Equal(0, p.S_set(1, 1, 1, 0.5));
    }

    (int, int) Sts()
    {
        Assert.Equal(0, p.S_sts(out int x, out int y));
        return (x, y);
    }

    (double, double) Pos()
    {
        Assert.Equal(0, p.S_pos(out double x, out double y));
        return (x, y);
    }

    void Wait()
    {
        // Each poll goes through Sts, so a failing status read fails the test at once.
        for (int i = 0; i < 300 && Sts() != (0, 0); i++)
        {
            Thread.Sleep(10);
        }
        Assert.Equal((0, 0), Sts());
    }

    [Fact]
    public void UsbNeedsInitAndMovesFailWithoutIt()
    {
        Connect();
        Assert.Equal(0, p.S_deinit());
        Assert.Equal(-1, p.S_usb());
        Assert.NotEqual(0, p.S_xmov(1));
    }

    [Fact]
    public void MovesReachTargetsAndFind0Zeroes()
    {
        Connect();
        Assert.Equal(0, p.S_mov(0.3, -0.2));
        Assert.Equal((1, 1), Sts());
        Wait();
        Assert.Equal((0.3, -0.2), Pos());
        Assert.Equal(0, p.S_xmov(0.1));
        // After S_xmov only the x axis reports running, and velocity reads 1.0 on x alone.
        Assert.Equal((1, 0), Sts());
        Assert.Equal(0, p.S_vel(out double xv, out double yv));
        Assert.Equal((1.0, 0.0), (xv, yv));
        Wait();
        Assert.Equal(0, p.S_ymov(0.2));
        Wait();
        Assert.Equal((0.1, 0.2), Pos());
        Assert.Equal(0, p.S_find0());
        Assert.Equal((0.0, 0.0), Pos());
    }

    [Fact]
    public void StopHoldsBothAxesShortOfTarget()
    {
        Connect();
        Assert.Equal(0, p.S_mov(100, 100));
        Thread.Sleep(50);
        Assert.Equal(0, p.S_stop());
        Assert.Equal((0, 0), Sts());
        // After 50 ms of motion, x has moved but stays well short of the far target.
        Assert.InRange(Pos().Item1, 0.001, 10);
    }
}
