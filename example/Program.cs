/*
 * Hosts a single ToothDisplay control in a plain window, showing all selectable parts of the tooth
 * whose number comes from the first command-line argument.
 */
using System;
using System.Windows.Forms;
using ToothDisplayLibrary;
using ToothDisplayLibrary.Defines;

namespace ToothDisplayExample
{
    /// <summary>
    /// 示例程序：在窗体中显示一颗牙齿，可点击选择组件、面和牙根。
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 程序入口，参数为牙齿编号（默认11）。
        /// </summary>
        /// <param name="args">命令行参数。</param>
        [STAThread]
        public static void Main(string[] args)
        {
            Form form = new Form();
            ToothDisplay display = new ToothDisplay();
            // int.Parse throws on a non-numeric argument; with no arguments tooth 11 is shown.
            display.ToothType = args.Length > 0 ? int.Parse(args[0]) : 11;
            display.ViewMode = SelectModes.All;
            form.Controls.Add(display);
            Application.Run(form);
        }
    }
}
