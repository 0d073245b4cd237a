using System.Drawing;
using System.Windows.Forms;
using DalvaNo.VelteTia;

namespace EntrustStamp.Tests
{
    /// <summary>
    /// Shows a canvas in a window and drives it through its own mouse and key handlers, with the
    /// pointer moved to the same place (the tools read it for their handles).
    /// </summary>
    public static class CanvasDriver
    {
        public static Form Show(Control control, int width = 400, int height = 400)
        {
            var form = new Form { ClientSize = new Size(width, height), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            control.Bounds = new Rectangle(0, 0, width, height);
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Down(Control canvas, int x, int y, MouseButtons button = MouseButtons.Left) =>
            send(canvas, "OnMouseDown", new MouseEventArgs(button, 1, x, y, 0), x, y);

        public static void Move(Control canvas, int x, int y, MouseButtons button = MouseButtons.Left) =>
            send(canvas, "OnMouseMove", new MouseEventArgs(button, 0, x, y, 0), x, y);

        public static void Up(Control canvas, int x, int y, MouseButtons button = MouseButtons.Left) =>
            send(canvas, "OnMouseUp", new MouseEventArgs(button, 1, x, y, 0), x, y);

        /// <summary>Press at the start, move in two steps and release at the end.</summary>
        public static void Drag(Control canvas, int x0, int y0, int x1, int y1)
        {
            Down(canvas, x0, y0);
            Move(canvas, (x0 + x1) / 2, (y0 + y1) / 2);
            Move(canvas, x1, y1);
            Up(canvas, x1, y1);
        }

        static void send(Control canvas, string handler, MouseEventArgs e, int x, int y)
        {
            if (canvas.IsHandleCreated)
            {
                Cursor.Position = canvas.PointToScreen(new Point(x, y));
            }
            canvas.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(canvas, new object[] { e });
        }

        /// <summary>A selectable square element at (x, y) of the given edge.</summary>
        public static CODrawElement Square(float x, float y, float edge)
        {
            var rect = new RectangleF(x, y, edge, edge);
            return new CODrawElement
            {
                PaintProcess = g => g.FillRectangle(Brushes.Black, rect),
                GetRegionProcess = () => new Region(rect),
            };
        }
    }
}
