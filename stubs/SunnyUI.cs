// Stand-in for the SunnyUI library (not served here): only the members this project calls.
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>Settings of type T, with one shared instance.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public static class FormExtensions
    {
        /// <summary>Shows a warning message box; there is no mask to show over the form.</summary>
        public static void ShowWarningDialog(this Form form, string message, bool showMask)
        {
            MessageBox.Show(form, message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}

namespace Sunny.UI.Win32
{
}
