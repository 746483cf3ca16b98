// Stand-in for the protection tool's hidden string store. The strings stay hidden: each id comes
// back as its own digits.
namespace StringResources
{
    public static class LookupStrings
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }
}
