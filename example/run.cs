/*
 * Runs a Platform through setup, two rounds of moves and a stop, printing each call's return code.
 * Watch polls position, velocity and status every 100 ms until the two status values sum to zero.
 */
#:project ../src/platform/platformdll/platformdll
using platformdll;

Platform p = new Platform();
Console.WriteLine($"init {p.S_init()} usb {p.S_usb()} find0 {p.S_find0()} set {p.S_set(1, 1, 0.5, 0.5)}");
Console.WriteLine($"mov {p.S_mov(0.2, 0.1)}");
Watch(p);
Console.WriteLine($"xmov {p.S_xmov(-0.1)} ymov {p.S_ymov(0.3)}");
Watch(p);
Console.WriteLine($"mov {p.S_mov(100, 100)}");
// Lets the far move run for 300 ms before stopping it.
Thread.Sleep(300);
Console.WriteLine($"stop {p.S_stop()}");
Watch(p);
Console.WriteLine($"deinit {p.S_deinit()}");

static void Watch(Platform p)
{
    int x = 1, y = 1;
    while (x + y > 0)
    {
        Thread.Sleep(100);
        int rp = p.S_pos(out double px, out double py);
        int rv = p.S_vel(out double vx, out double vy);
        int rs = p.S_sts(out x, out y);
        Console.WriteLine($"  pos {rp} ({px}, {py}) vel {rv} ({vx}, {vy}) sts {rs} ({x}, {y})");
    }
}
