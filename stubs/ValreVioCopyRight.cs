// Stand-in for the protection tool's start-up hook that the program's static constructors call.
// It is no part of this program, so Startup() has nothing to do.
namespace Com.ValreVio
{
    public static class ValreVioCopyRight
    {
        public static void Startup()
        {
        }
    }
}
