using System.Drawing;
using System.Windows.Forms;

namespace PrisaLin
{
    // The window that the engine renders into in windowed mode.
    public class Viewport : Form
    {
        public Viewport()
        {
            this.Text = "3rd Person Demo";
            this.ClientSize = new Size(800, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
