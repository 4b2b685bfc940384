using System.Windows.Forms;

namespace nc_hpgl
{
    // -- zweites Fenster: ncCode.Initialize(Form2) nimmt es entgegen, geöffnet wird es noch nirgends --
    public class Form2 : Form
    {
    }
}
