// Stand-in for the resource loader `ldr`, which is not part of this source.
// It loads and decodes nothing: the forms take their resources from their own .resx files.
using System.Windows.Forms;

namespace ldr
{
    public static class d
    {
        public static void load_resources(Form form)
        {
        }
    }
}
