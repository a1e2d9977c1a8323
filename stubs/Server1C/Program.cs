// SHELL: temporary, to be replaced by the stand-in of the distributor's 1C web service.
namespace Server1C
{
    static class Program
    {
        static void Main(string[] args) { }
    }
}
