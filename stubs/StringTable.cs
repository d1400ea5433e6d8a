// Stand-in for the program's hidden string table (Resources2.StringTable). The real texts are
// hidden from readers and stay unknown: every number gives a placeholder made from the number
// alone, the same one each time.
namespace Resources2
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return "str" + id;
        }
    }
}
