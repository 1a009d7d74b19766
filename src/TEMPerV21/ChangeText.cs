/*
 * Declares a void delegate type taking a WinForms Label, two integers and a message string.
 */
using System.Windows.Forms;

namespace TEMPerV21
{
    public delegate void ChangeText(Label lblText, int ii, int jj, string msg);
}
