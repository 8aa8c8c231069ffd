namespace AudioThemeController
{
    using AudioTheme;
    using Crestron.SimplSharp;
    using Crestron.SimplSharp.CrestronIO;
    using System.Collections.Generic;
    using System.Linq;
    using XSigUtilityLibrary.Intersystem;
    using XSigUtilityLibrary.Intersystem.Tokens;
    using Directory = System.IO.Directory;
    using Path = System.IO.Path;

    /// <summary>
    /// One room layout: a folder under html/layouts, served by the processor's web server at
    /// htmlroot.
    /// </summary>
    public class Layout
    {
        public string Title { get; set; }
        public string htmlroot { get; set; }
    }

    public static class LayoutController
    {
        public static string Layout_names_XSIG;
        public static Layout currentLayout;

        private static List<Layout> layouts;
        private static string _basepath;

        public static void UpdateLayouts()
        {
            _basepath = Crestron.SimplSharp.CrestronIO.Directory.GetDirectoryRoot(Crestron.SimplSharp.CrestronIO.Directory.GetApplicationDirectory());

            layouts = new List<Layout>();

            // Placeholder at position 0 so that each layout's list index equals its panel join
            // number, starting at 1.
            layouts.Add(new Layout());

            // One layout per folder, in Directory.GetDirectories order. The web server serves the
            // html folder on port 9001, so the folder is reached under /layouts/.
            foreach (var layoutPath in Directory.GetDirectories(Path.Combine(_basepath, "html", "layouts")))
            {
                var title = Path.GetFileName(layoutPath.TrimEnd(Path.DirectorySeparatorChar));
                CrestronConsole.PrintLine("Layout : {0}", title);
                layouts.Add(new Layout { Title = title, htmlroot = string.Format("http://{0}:{1}/layouts/{2}", AudioFXclass.GetLocalIPAddress(), "9001", title) });
            }

            // Selects the first real layout, not the placeholder at position 0.
            setLayout(1);

            updateLayoutsXsig();
        }

        private static void updateLayoutsXsig()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {
                    for (int i = 1; i < layouts.Count; i++)
                    {
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                            new XSigSerialToken(i, layouts[i].Title),
                        });
                    }
                }
                Layout_names_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());
            }
        }

        /// <summary>
        /// Makes layout index current. An index outside 1..n keeps the current layout.
        /// </summary>
        public static void setLayout(int index)
        {
            if (index > 0 && index < layouts.Count)
            {
                currentLayout = layouts[index];
            }
        }

        public static string getPreview(int index)
        {
            if (index > 0 && index < layouts.Count)
                return string.Format("{0}/full_layout.png", layouts[index].htmlroot);
            return "";
        }

        public static string getPreviewName(int index)
        {
            if (index > 0 && index < layouts.Count)
                return layouts[index].Title;
            return "";
        }
    }
}
