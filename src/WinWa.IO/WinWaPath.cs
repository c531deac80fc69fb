/*
 * Passes Combine to Path.Combine, where a rooted second path replaces the first.
 */
namespace WinWa.IO
{
    public class WinWaPath
    {
        public string Combine(string path1, string path2)
        {
            return System.IO.Path.Combine(path1, path2);
        }
    }
}
