/*
 * Supplies one fixed string value through a single static accessor.
 */
namespace NORLERIO
{
    class ConstantProvider
    {
        public static string getstr()
        {
            return "examplenamevalue";
        }
    }
}
