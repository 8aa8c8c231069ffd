/*
 * Scans a folder tree of audio themes on the processor, builds a list of themes with their sound
 * effect, pattern-of-life (POL) and end-of-session files, and publishes names and tags to a
 * control panel as XSig-encoded strings held in public static fields. UpdateThemes runs first,
 * because it sets _basepath, themes and CurrentTheme. init then creates 12 button slots and 7
 * trigger slots, setTheme loads one theme's POL and end-of-session files, and update builds the
 * POL list, the tag table and the filtered SFX list for CurrentTheme. Once a list row key is held
 * in SFXVisibleFileSelected, setFiletoButton and setFiletoTrigger copy that file into a slot, and
 * the play methods hand the slot's QSYS path to QSYSClient. Toggling tags changes activetags,
 * which decides which SFX files appear in the visible list.
 */
namespace AudioTheme
{
    using Audio4GD;
    using Crestron.SimplSharp;
    using Crestron.SimplSharp.CrestronIO;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using XSigUtilityLibrary.Intersystem;
    using XSigUtilityLibrary.Intersystem.Serialization;
    using XSigUtilityLibrary.Intersystem.Tokens;
    using Directory = System.IO.Directory;
    using File = System.IO.File;
    using Path = System.IO.Path;

    public static class AudioFXclass
    {
        /// <summary>
        /// Serial join i carries the title of themes[i], starting at 1. updateThemesXsig rebuilds
        /// it.
        /// </summary>
        public static string THEME_names_XSIG;
        public static string POL_names_XSIG;
        public static string POL_tags_XSIG;
        public static string SFX_names_XSIG;
        public static string SFX_tags_XSIG;
        /// <summary>
        /// Maps visible SFX list rows, numbered from 1, to files. The keys are the same numbers as
        /// the serial joins in SFX_names_XSIG, so a panel row number can be looked up here
        /// directly.
        /// </summary>
        public static Dictionary<int, sfxfile> SFX_SRL_BackingDict;
        /// <summary>
        /// Key of the chosen row in SFX_SRL_BackingDict. 0 means nothing is chosen, and the assign
        /// methods then return without changes.
        /// </summary>
        public static int SFXVisibleFileSelected;


        /// <summary>
        /// Button slots 1–12, created by init with "Empty" placeholders that carry no QSYS path.
        /// </summary>
        public static Dictionary<int, sfxfile> SFXButtons;
        /// <summary>
        /// Holds all 12 names after init, but only the single changed join after an assignment
        /// through updateSingleMAINButton.
        /// </summary>
        public static string SFXButtons_XSIG;

        /// <summary>
        /// Trigger slots 1–7, created by init and reset by clearTriggers.
        /// </summary>
        public static Dictionary<int, sfxfile> Triggers;
        public static string SFXTrigger_XSIG;

        /// <summary>
        /// setTheme sets this to the first POL file of the theme, and setFiletoPol replaces it.
        /// playPOL plays whatever it holds.
        /// </summary>
        public static sfxfile PatternOfLife;
        /// <summary>
        /// Keys 1..N map to PatternOfLifeFiles[0..N-1] of the current theme. update rebuilds it.
        /// </summary>
        public static Dictionary<int, sfxfile> POL_SRL_BackingDict;
        /// <summary>
        /// Only printed by setFiletoPol. The POL choice comes from that method's argument instead.
        /// </summary>
        private static int POLVisibleFileSelected;

        /// <summary>
        /// Element 0 is an empty Theme added by UpdateThemes, so real themes start at index 1 and
        /// each list index equals its join number in THEME_names_XSIG.
        /// </summary>
        public static List<Theme> themes;
        public static int CurrentTheme;
        public static string CurrentThemeName;
        public static string CurrentThemeImageHttpPath;
        public static string CurrentProcessorIP;
        /// <summary>
        /// Volume root found by getbaseDirectory. The theme tree is read from user/AudioThemes
        /// under it, and images are copied to html/images/audiothemes under it.
        /// </summary>
        private static string _basepath;

        /// <summary>
        /// Tag numbers 1..N mapped to unique tag text. currentTagsEnable uses the same keys, and
        /// activetags lists the text of the enabled tags. update resets all three.
        /// </summary>
        private static Dictionary<int, string> currentTags;
        private static Dictionary<int, bool> currentTagsEnable;
        private static List<string> activetags;
        /// <summary>
        /// Number of rows in the last visible SFX list, which is also its highest key.
        /// </summary>
        public static int SFXfileitemcount;
        
        private static readonly string _htmldirectory = "html";
        private static readonly string _imagedirectory = "images";
        private static readonly string _themedirectory = "audiothemes";
        /// <summary>
        /// Path placed between host:port and the image file name in the URLs built by
        /// getHttpImagePath.
        /// </summary>
        private static readonly string _fullthemedirectory = "/images/audiothemes/";

        /// <summary>
        /// Set by setTheme from the theme and played by endofsession.
        /// </summary>
        private static sfxfile EndofSession;

        /// <summary>
        /// Reads PatternOfLife, which stays null until setTheme runs; calling earlier throws
        /// NullReferenceException.
        /// </summary>
        public static string getPOLname()
        {
            return PatternOfLife.Button;

        }

        /// <summary>
        /// Falls back to the "nothemeimage" URL when the theme list is missing or the index is past
        /// its end. A negative index reaches the list indexer and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string getThemeImage(int themeindex)
        {
            if (themes != null)
            {
                if (themes.Count > themeindex)
                {
                    return themes[themeindex].image;
                }
                else
                    return getHttpImagePath("null");
            }
            else
                return getHttpImagePath("null");
        }

        /// <summary>
        /// Same checks as getThemeImage, with an empty string as the fallback instead of a URL.
        /// </summary>
        public static string getThemeName(int themeindex)
        {
            if (themes != null)
                if (themes.Count > themeindex)
                {
                    return themes[themeindex].Title;
                }
                else
                    return "";
            else
                return "";

        }

        /// <summary>
        /// index is the button slot. The Dictionary indexer replaces an existing slot or adds a new
        /// key, so an index outside 1–12 creates an extra slot.
        /// </summary>
        public static void setFiletoButton(int index)
        {
            CrestronConsole.PrintLine("SRL index {0} ", SFXVisibleFileSelected);

            if (SFXVisibleFileSelected == 0)
            {
                return;
            }

            // The row chosen earlier may be gone after updatevisibleSFXItems rebuilt a shorter
            // list, so the key is checked before the lookup.
            if (SFX_SRL_BackingDict.ContainsKey(SFXVisibleFileSelected))
            {

                CrestronConsole.PrintLine("Setting Button {0} to {1}", index, SFX_SRL_BackingDict[SFXVisibleFileSelected].Button);
                SFXButtons[index] = SFX_SRL_BackingDict[SFXVisibleFileSelected];
                // Only this slot's join is re-encoded. The panel gets one changed name, not the
                // whole button list.
                updateSingleMAINButton(index);

            }
            else
            {
                CrestronConsole.PrintLine("No Key Found");

            }
        }

        /// <summary>
        /// Same flow as setFiletoButton, but the target is the Triggers slot at index and its XSig
        /// string.
        /// </summary>
        public static void setFiletoTrigger(int index)
        {
            CrestronConsole.PrintLine("SRL index {0} ", SFXVisibleFileSelected);

            if (SFXVisibleFileSelected == 0)
            {
                return;
            }

            if (SFX_SRL_BackingDict.ContainsKey(SFXVisibleFileSelected))
            {

                CrestronConsole.PrintLine("Setting Trigger {0} to {1}", index, SFX_SRL_BackingDict[SFXVisibleFileSelected].Button);
                Triggers[index] = SFX_SRL_BackingDict[SFXVisibleFileSelected];
                updateSingleTrigger(index);

            }
            else
            {
                CrestronConsole.PrintLine("No Key Found");

            }
        }

        public static void setFiletoPol(int index)
        {
            CrestronConsole.PrintLine("POL index {0} ", POLVisibleFileSelected);
            // index must be a key of POL_SRL_BackingDict (1..Count, the k-th POL file at key k).
            // Any other value throws KeyNotFoundException.
            CrestronConsole.PrintLine("Setting Pol to {0}", POL_SRL_BackingDict[index].Button);

            // Only changes the selection. Nothing plays until playPOL is called.
            PatternOfLife = POL_SRL_BackingDict[index];

        }

        /// <summary>
        /// Encodes one serial token at join index with the slot's name, replacing the whole
        /// SFXButtons_XSIG string.
        /// </summary>
        private static void updateSingleMAINButton(int index)
        {
            CrestronConsole.PrintLine("updateSingleMAINButton ");
            CrestronConsole.PrintLine("Update Xsig Buttons {0} : {1}", index, SFXButtons[index].Button);
            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {
                    xSigMs.WriteXSigData(new XSigToken[]
                    {
                        new XSigSerialToken(index, SFXButtons[index].Button),  
                    });
                }

                // Each byte becomes one char with the same code (0–255), so the string carries the
                // raw XSig bytes unchanged. The array is read after the writer's using block ends,
                // so every token written is included.
                SFXButtons_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }
        }

        /// <summary>
        /// Same as updateSingleMAINButton, but for Triggers and SFXTrigger_XSIG.
        /// </summary>
        private static void updateSingleTrigger(int index)
        {
            CrestronConsole.PrintLine("updateSingleTrigger");

            CrestronConsole.PrintLine("Update Xsig Triggers {0} : {1}", index, Triggers[index].Button);
            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {
                    xSigMs.WriteXSigData(new XSigToken[]
                    {
                        new XSigSerialToken(index, Triggers[index].Button),
                    });
                }

                SFXTrigger_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }
        }


        /// <summary>
        /// index is a button slot 1–12. A missing key throws KeyNotFoundException. An "Empty" slot
        /// passes its unset QSYSPath as it is.
        /// </summary>
        public static void playSFXButton(int index)
        {
            CrestronConsole.PrintLine("Sending PLay Command {0} {1}", SFXButtons[index].QSYSPath, index);
            QSYSClient.LoopPlayerPlayFile("SFX", SFXButtons[index].QSYSPath, index);
        }

        /// <summary>
        /// index is a trigger slot 1–7, sent to the "TRIGGERS" player with the same index.
        /// </summary>
        public static void playTrigger(int index)
        {
            CrestronConsole.PrintLine("Sending PLay Command {0} {1}", Triggers[index].QSYSPath, index);
            QSYSClient.LoopPlayerPlayFile("TRIGGERS", Triggers[index].QSYSPath, index);
        }

        /// <summary>
        /// Uses the looping play call. The "POL_EOS" player at position 1 is the same one
        /// endofsession plays its file on.
        /// </summary>
        public static void playPOL()
        {
            CrestronConsole.PrintLine("Sending POL Command {0} {1}", PatternOfLife.QSYSPath, 1);
            QSYSClient.LoopPlayerPlayFileLoop("POL_EOS", PatternOfLife.QSYSPath, 1);
        }

        /// <summary>
        /// Plays a fixed file on "TRIGGERS" position 1, the same position playTrigger(1) uses.
        /// </summary>
        public static void playIllum1()
        {
            CrestronConsole.PrintLine("Sending illum 1 Command {0} {1}", "Audio/AudioThemes/Special_SFX/Illum1.wav", 1);

            QSYSClient.LoopPlayerPlayFile("TRIGGERS", "Audio/AudioThemes/Special_SFX/Illum1.wav", 1);

        }


        /// <summary>
        /// Same as playIllum1 with the second fixed file.
        /// </summary>
        public static void playIllum2()
        {
            CrestronConsole.PrintLine("Sending ILLUM 2Command {0} {1}", "Audio/AudioThemes/Special_SFX/Illum2.wav", 1);

            QSYSClient.LoopPlayerPlayFile("TRIGGERS", "Audio/AudioThemes/Special_SFX/Illum2.wav", 1);

        }

        /// <summary>
        /// Stops "SFX" positions 1–8 and "TRIGGERS" positions 1–7 first, then plays the theme's
        /// end-of-session file on "POL_EOS" position 1. EndofSession is null until setTheme runs.
        /// </summary>
        public static void endofsession()
        {
            QSYSClient.StopPlayer("SFX", new int[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            QSYSClient.StopPlayer("TRIGGERS", new int[] { 1, 2, 3, 4, 5, 6, 7 });
            CrestronConsole.PrintLine("Sending EOS COMMAND {0} {1}", EndofSession.QSYSPath, 1);
            QSYSClient.LoopPlayerPlayFile("POL_EOS", EndofSession.QSYSPath, 1);
        }

        /// <summary>
        /// Rebuilds slots 1–7 with "Empty" and re-sends all seven trigger names, not just the
        /// changed ones.
        /// </summary>
        public static void clearTriggers()
        {
            Triggers.Clear();

            for (int i = 1; i <= 7; i++)
            {
                Triggers.Add(i, new sfxfile { Button = "Empty" });
            }
            updateSFXTriggerNamesXsig();
        }



        /// <summary>
        /// An index that is out of range, or a null theme list, leaves CurrentTheme as it was, but
        /// the lines below still load from it. A null list throws NullReferenceException at that
        /// point. The SFX and POL panel lists are not rebuilt here; update must run afterwards.
        /// </summary>
        public static void setTheme(int index)
        {
            if (themes != null)
                if (themes.Count > index)
                {
                    CurrentTheme = index;


                }

            CurrentThemeName = themes[CurrentTheme].Title;
            CurrentThemeImageHttpPath = themes[CurrentTheme].image;
            // Defaults to the first POL file found, so the theme needs at least one.
            PatternOfLife = themes[CurrentTheme].PatternOfLifeFiles[0];
            EndofSession = themes[CurrentTheme].EndofSession;

        }


        /// <summary>
        /// Calls to this method are removed unless DEBUG is defined. When kept, it uses the
        /// process's current directory as the base path.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void getbaseDirectoryDebug()
        {
            _basepath = System.IO.Directory.GetCurrentDirectory();
        }

        /// <summary>
        /// Takes the root of the directory the application runs from. UpdateThemes calls this
        /// itself before scanning.
        /// </summary>
        public static void getbaseDirectory()
        {
            _basepath = Crestron.SimplSharp.CrestronIO.Directory.GetDirectoryRoot(Crestron.SimplSharp.CrestronIO.Directory.GetApplicationDirectory());
        }

        public static void UpdateTags()
        {

        }

        /// <summary>
        /// Must run before setFiletoButton, setFiletoTrigger or update, because it creates the
        /// dictionaries they use. Calling it again resets all slots to "Empty".
        /// </summary>
        public static void init()
        {
            SFX_SRL_BackingDict = new Dictionary<int, sfxfile>();
            POL_SRL_BackingDict = new Dictionary<int, sfxfile>();


            SFXButtons = new Dictionary<int, sfxfile>();
            Triggers = new Dictionary<int, sfxfile>();

            // Keys 1–12 are the serial join numbers used in SFXButtons_XSIG.
            for (int i = 1; i <= 12; i++)
            {
                SFXButtons.Add(i, new sfxfile { Button = "Empty" });
            }

            for (int i = 1; i <= 7; i++)
            {
                Triggers.Add(i, new sfxfile { Button = "Empty" });
            }

            updateSFXMainBtnNamesXsig();
            updateSFXTriggerNamesXsig();
        }

        /// <summary>
        /// Walks keys 1..Count and expects them to be contiguous from 1. A missing key in between
        /// throws KeyNotFoundException.
        /// </summary>
        private static void updateSFXMainBtnNamesXsig()
        {

            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {

                    for (int i = 1; i <= SFXButtons.Count; i++)
                    {
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                       new XSigSerialToken(i, SFXButtons[i].Button),

                        });



                    }
                }
                SFXButtons_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }
        }

        /// <summary>
        /// Same walk as updateSFXMainBtnNamesXsig, over Triggers into SFXTrigger_XSIG.
        /// </summary>
        private static void updateSFXTriggerNamesXsig()
        {

            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {

                    for (int i = 1; i <= Triggers.Count; i++)
                    {
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                       new XSigSerialToken(i, Triggers[i].Button),

                        });

                  

                    }
                }
                SFXTrigger_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }
        }

        /// <summary>
        /// Rebuilds themes from disk in this order: base path, local IPv4 address, placeholder
        /// theme, shared SFX from top-level folders, then one Theme per "SubTheme" folder.
        /// GetLocalIPAddress throws when no IPv4 address exists, which stops the scan before themes
        /// is replaced.
        /// </summary>
        public static void UpdateThemes()
        {
            getbaseDirectory();
                CurrentProcessorIP = GetLocalIPAddress();

            themes = new List<Theme>();


            // The placeholder at index 0 keeps real themes at indexes 1..N, matching their 1-based
            // panel joins.
            themes.Add(new Theme());
            //first gather all the Subthemes


            CrestronConsole.PrintLine(_basepath);

            Theme commonThemeSFX = new Theme();
            commonThemeSFX.SoundFXFiles = new List<sfxfile>();
            // Directory and Path here are the System.IO aliases from the using list, not the
            // Crestron types.
            var fxDirs = Directory.GetDirectories(Path.Combine(_basepath, "user", "AudioThemes"));






            foreach (var fxDir in fxDirs)
            {
                CrestronConsole.PrintLine("{0}", fxDir);
                // A case-sensitive substring match on the folder path. Every matching folder adds
                // its files to the same commonThemeSFX, and each theme then copies that set.
                if (fxDir.TrimEnd(Path.DirectorySeparatorChar).Contains("SFX"))
                {
                    try
                    {
                        GetSFXFiles(fxDir, commonThemeSFX);
                    }
                    catch (Exception e)
                    {
                        CrestronConsole.PrintLine("Error Getting Common SFX{0}", e);
                        // Rethrowing ends UpdateThemes here, leaving themes with only the
                        // placeholder.
                        throw;
                    }

                }

            }

            // Lists the same folders as fxDirs. A folder whose name contains both "SFX" and
            // "Theme" is used by both loops.
            var themePaths = Directory.GetDirectories(Path.Combine(_basepath, "user", "AudioThemes"));

            foreach (var themePath in themePaths)
            {
                if (themePath.TrimEnd('/').Contains("Theme"))
                {
                    CrestronConsole.PrintLine("themePath", themePath);

                    var subthemes = Directory.GetDirectories(themePath);

                    foreach (var subtheme in subthemes)
                    {
                        // The test runs on the full path, so "SubTheme" anywhere in it, including
                        // parent folders, counts as a match.
                        if (Path.GetFullPath(subtheme).TrimEnd(Path.DirectorySeparatorChar).Contains("SubTheme"))
                        {
                            CrestronConsole.PrintLine("Found SubTheme.");
                            themes.Add(GatherTheme(subtheme, themePath, commonThemeSFX));
                        }
                    }
                }


            }

            // Points at the first gathered theme without loading its files; setTheme does that. If
            // no sub-theme was found, only index 0 exists, and later reads of themes[CurrentTheme]
            // throw ArgumentOutOfRangeException.
            CurrentTheme = 1;

            updateThemesXsig();

        }

        /// <summary>
        /// The loop starts at 1 to skip the placeholder. For example, themes.Count 3 gives joins 1
        /// and 2, carrying the titles of themes[1] and themes[2].
        /// </summary>
        private static void updateThemesXsig()
        {

            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {

                    for (int i = 1; i < themes.Count; i++)
                    {
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                       new XSigSerialToken(i, themes[i].Title),

                        });

                   

                    }
                }
                THEME_names_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }
        }

        /// <summary>
        /// Title is the sub-theme folder name up to its first underscore, so "Forest_SubTheme"
        /// gives "Forest". The method then builds the image URL, copies the PNG, and gathers files
        /// in this order: shared SFX, then "&lt;root name&gt;_SFX" under the theme folder, then
        /// "&lt;title&gt;_SFX" and "&lt;title&gt;_POL" under the sub-theme. A missing folder is
        /// logged and skipped.
        /// </summary>
        private static Theme GatherTheme(string subtheme, string rootThemePath, Theme topLevelSfx)
        {
            Theme tempTheme = new Theme();
            tempTheme.Title = GetThemeNameFromPath(subtheme);
            CrestronConsole.PrintLine("Theme : {0}", GetThemeNameFromPath(subtheme));
            // The end-of-session file is always "EndOfSession.Wav" in the theme folder above the
            // sub-theme. Its existence is not checked.
            tempTheme.EndofSession = new sfxfile { Button = "", Tags = null, Filename = Path.GetFileName(string.Format(@"{0}\{1}", rootThemePath, "EndOfSession.Wav")), FullPath = string.Format(@"{0}\{1}", rootThemePath, "EndOfSession.Wav"), QSYSPath = getQsysPath(string.Format(@"{0}\{1}", rootThemePath, "EndOfSession.Wav")) };
            // Spaces are removed so the URL matches the name of the copied PNG below.
            tempTheme.image = getHttpImagePath(tempTheme.Title.Replace(" ",string.Empty));
            CrestronConsole.PrintLine("Theme Image URL : {0}", getHttpImagePath(tempTheme.Title.Replace(" ", string.Empty)));

            try
            {
                var subThemeImage = Path.Combine(subtheme, string.Format("{0}.png", tempTheme.Title));
                CrestronConsole.PrintLine(subThemeImage);

                // The source keeps the title's spaces and the copy drops them, so "Deep
                // Forest.png" becomes "DeepForest.png" in html/images/audiothemes.
                var serversAudioThemeimage = Path.Combine(new[] { _basepath, _htmldirectory, _imagedirectory, _themedirectory, string.Format("{0}.png", tempTheme.Title.Replace(" ", string.Empty)) });
                CrestronConsole.PrintLine(serversAudioThemeimage);


                // Overwrites any earlier copy. A failure only logs, and the theme is still
                // returned with its image URL set.
                File.Copy(subThemeImage, serversAudioThemeimage, true);
            }
            catch (Exception e)
            {
                CrestronConsole.PrintLine("Error Copying Theme Image File : {0} ", e);
            }

           
            tempTheme.SoundFXFiles = new List<sfxfile>();
            tempTheme.PatternOfLifeFiles = new List<sfxfile>();

            //add top Level SFX
            foreach (var soundFx in topLevelSfx.SoundFXFiles)
            {
                tempTheme.SoundFXFiles.Add(soundFx);
            }


            // A theme folder "Jungle_Theme" gives "Jungle_SFX" inside it.
            var commonSFXpath = Path.Combine(rootThemePath, string.Format("{0}_SFX", GetThemeNameFromPath(rootThemePath)));

            try
            {
                // GetSFXFiles checks that the folder exists and returns without adding when it
                // does not.
                GetSFXFiles(commonSFXpath, tempTheme);

            }
            catch (System.IO.DirectoryNotFoundException)
            {
                CrestronConsole.PrintLine("No Common SFX Directory in Theme");

            }
            catch (Exception e)
            {
                ErrorLog.Error("Error Getting Theme Files : {0}", e);
            }

            var themesfxpath = Path.Combine(subtheme, string.Format("{0}_SFX", tempTheme.Title));

            try
            {
                GetSFXFiles(themesfxpath, tempTheme);

            }
            catch (System.IO.DirectoryNotFoundException)
            {
                CrestronConsole.PrintLine("No SFX Directory in Sub Theme");

            }
            catch (Exception e)
            {
                ErrorLog.Error("Error Getting Theme Files : {0}", e);
            }


            //Get POL
            var polfxpath = Path.Combine(subtheme, string.Format("{0}_POL", tempTheme.Title));

            try
            {
                // GetPOLFiles does not check for the folder, so a missing one throws here and
                // leaves PatternOfLifeFiles empty. setTheme then throws when it reads element 0.
                GetPOLFiles(polfxpath, tempTheme);

            }
            catch (System.IO.DirectoryNotFoundException)
            {
                CrestronConsole.PrintLine("No POL Directory in Sub Theme");

            }
            catch (Exception e)
            {
                ErrorLog.Error("Error Getting Theme Files : {0}", e);
            }

            // Logs the whole gathered theme as JSON.
            CrestronConsole.PrintLine("{0}", JsonConvert.SerializeObject(tempTheme));


            return tempTheme;
        }

        /// <summary>
        /// Keeps the path from the first "AudioTheme" onwards, adds the prefix "Audio\" and turns
        /// every backslash into a slash. For example, "/user/AudioThemes/Jungle_Theme/x.wav" gives
        /// "Audio/AudioThemes/Jungle_Theme/x.wav". Without "AudioTheme", IndexOf returns -1 and
        /// Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private static string getQsysPath(string fullpath)
        {
            int index = fullpath.IndexOf("AudioTheme");

            return String.Format(@"Audio\{0}", fullpath.Substring(index, fullpath.Length - index)).Replace("\\",@"/");
        }

        /// <summary>
        /// Adds the files directly in fxPath, then the files one folder level down. Anything deeper
        /// is not read. Order follows what the file system returns.
        /// </summary>
        private static void GetSFXFiles(string fxPath, Theme temptheme)
        {
            CrestronConsole.PrintLine(@"Getting SFX Files : {0}", Directory.Exists(fxPath));
            if (Directory.Exists(fxPath))
            {
                foreach (var file in Directory.GetFiles(fxPath))
                {
                    CrestronConsole.PrintLine(file);
                    // Button is the file name up to its first underscore, and Tags are the
                    // remaining underscore-separated parts.
                    temptheme.SoundFXFiles.Add(new sfxfile { Button = GetButtonName(file), Tags = GetTags(file), Filename = Path.GetFileName(file), FullPath = file, QSYSPath = getQsysPath(file) });
                }


                foreach (var folder in Directory.GetDirectories(fxPath))
                {
                    CrestronConsole.PrintLine(folder);
                    foreach (var file in Directory.GetFiles(folder))
                    {
                        CrestronConsole.PrintLine(file);
                        temptheme.SoundFXFiles.Add(new sfxfile { Button = GetButtonName(file), Tags = GetTags(file), Filename = Path.GetFileName(file), FullPath = file, QSYSPath = getQsysPath(file) });
                    }

                }
            }
        }

        /// <summary>
        /// Reads only files directly in the folder and sets no Tags. Directory.GetFiles throws for
        /// a missing folder, which GatherTheme catches.
        /// </summary>
        private static void GetPOLFiles(string fxPath, Theme temptheme)
        {
            foreach (var file in Directory.GetFiles(fxPath))
            {
                temptheme.PatternOfLifeFiles.Add(new sfxfile { Button = GetButtonName(file), Filename = Path.GetFileName(file), FullPath = file, QSYSPath = getQsysPath(file) });
            }
        }

        private static string getHttpImagePath(string themename)
        {
            if(themename == "null")
            {
                return String.Format("http://{0}:{1}{2}{3}.png", GetLocalIPAddress(), "9001", _fullthemedirectory, "nothemeimage");
            }
            return String.Format("http://{0}:{1}{2}{3}.png", GetLocalIPAddress(), "9001", _fullthemedirectory, themename);

        }

        /// <summary>
        /// Returns the first IPv4 address in the order the host entry lists them, and throws when
        /// there is none.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            foreach ( IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            
                if (ip.AddressFamily == Crestron.SimplSharp.AddressFamily.InterNetwork)
                    return ip.ToString();
            
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }

        /// <summary>
        /// "Wind_outdoor_calm.wav" gives ["outdoor", "calm"]. A name without an underscore gives an
        /// empty list, because Split always returns at least one element.
        /// </summary>
        private static List<string> GetTags(string file)
        {
            var filenamenoext = Path.GetFileNameWithoutExtension(file).Split('_');
            String[] subArray = new string[filenamenoext.Length - 1];
            for(int j = 1; j < filenamenoext.Length; j++)
            {
                subArray[j-1] = filenamenoext[j];
                
            }

            return subArray.ToList();
            
        }

        /// <summary>
        /// Takes the last folder name up to its first underscore. A trailing separator is trimmed
        /// first, so "/user/AudioThemes/Jungle_Theme/" gives "Jungle".
        /// </summary>
        private static string GetThemeNameFromPath(string path)
        {
            return Path.GetFileName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar)).Split('_')[0];
        }

        /// <summary>
        /// Splits the full file name, extension included. "Wind_outdoor.wav" gives "Wind", but
        /// "Wind.wav" keeps "Wind.wav".
        /// </summary>
        private static string GetButtonName(string file)
        {
            return Path.GetFileName(file).Split('_')[0];
        }

        /// <summary>
        /// Lists the current theme's SFX files that have at least one tag in activetags. Files with
        /// no tags never appear. activetags is null until update runs, which would throw here.
        /// </summary>
        public static void updatevisibleSFXItems()
        {
            SFX_SRL_BackingDict.Clear();
            // Visible items are numbered from 1. After the loop this value is the last key, the
            // number of listed files, so three matching files give keys 1–3 and a value of 3. It
            // is 0 when nothing matched.
            SFXfileitemcount = 0;
            bool foundTaggedfile = false;
            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {

                    for (int i = 0; i < themes[CurrentTheme].SoundFXFiles.Count; i++)
                    {
                        bool fileTagged = false;
                        foreach (var tag in themes[CurrentTheme].SoundFXFiles[i].Tags)
                        {
                            if (activetags.Contains(tag))
                            {
                                CrestronConsole.PrintLine("File {0} : Found Tag {0}", i, tag);
                                foundTaggedfile = true;
                                fileTagged = true;
                            }
                            else
                            {
                                CrestronConsole.PrintLine("Tag Disabled! {0} : Found Tag {0}", i, tag);
                            }

                        }

                        // fileTagged is checked once per file after its tags are scanned, so a
                        // file with two active tags still takes only one row.
                        if (fileTagged)
                        {
                            SFXfileitemcount++;
                            SFX_SRL_BackingDict.Add(SFXfileitemcount, themes[CurrentTheme].SoundFXFiles[i]);
                            xSigMs.WriteXSigData(new XSigToken[]
                            {
                                new XSigSerialToken(SFXfileitemcount, themes[CurrentTheme].SoundFXFiles[i].Button)
                            });


                        }
                    }
                }

                if (!foundTaggedfile)
                {
                    SFXfileitemcount = 0;
                }
                SFX_names_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }

        }

        /// <summary>
        /// Rebuilds all per-theme panel data for CurrentTheme: POL names, the tag table with every
        /// tag enabled, the tag XSig, then the visible SFX list. Run it after UpdateThemes, init
        /// and setTheme.
        /// </summary>
        public static void update()
        {
            POL_SRL_BackingDict.Clear();

            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {



                    // POL list keys and joins are the file's list position plus 1, so
                    // setFiletoPol(k) returns PatternOfLifeFiles[k - 1], the k-th file.
                    for (int i = 0; i < themes[CurrentTheme].PatternOfLifeFiles.Count; i++)
                    {
                        CrestronConsole.PrintLine("POL: {0}", themes[CurrentTheme].PatternOfLifeFiles[i].Button);

                        POL_SRL_BackingDict.Add(i + 1, themes[CurrentTheme].PatternOfLifeFiles[i]);

                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                            new XSigSerialToken(i + 1, themes[CurrentTheme].PatternOfLifeFiles[i].Button)
                        });
                    }
                }
                POL_names_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }
            // New tables each call, so earlier tag toggles are lost and all tags start enabled.
            currentTags = new Dictionary<int, string>();
            currentTagsEnable = new Dictionary<int, bool>();
            activetags = new List<string>();

            int j = 1;
                foreach (var file in themes[CurrentTheme].SoundFXFiles)
                {
                    foreach (var tag in file.Tags)
                    {
                        // Keeps the first appearance of each tag. Files tagged [a,b] then [b,c]
                        // give 1:a, 2:b, 3:c.
                        if (!currentTags.ContainsValue(tag))
                        {
                            currentTags.Add(j, tag);
                            currentTagsEnable.Add(j, true);
                            j = j + 1;
                        }
                    }
                }

                foreach (var tag in currentTags)
                {
                    activetags.Add(tag.Value);
                }




            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {


                
                    // Tag i sends its text on serial join i and true on digital joins i+100 and
                    // i+110. For example, tag 3 uses serial 3 and digital 103 and 113.
                    for (int i = 1; i <= currentTags.Count; i++)
                    {
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                       new XSigSerialToken(i, currentTags[i]),
                       new XSigDigitalToken(i + 100, true),
                       new XSigDigitalToken(i + 110, true)

                        });

                   
                    

                    }
                }
                SFX_tags_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }

            updatevisibleSFXItems();

        }

        /// <summary>
        /// index must be an existing tag number; the first log line reads currentTagsEnable[index]
        /// and throws KeyNotFoundException for any other value. The method then flips the flag,
        /// rebuilds activetags from all flags, sends feedback for that tag and refreshes the
        /// visible list.
        /// </summary>
        public static void toggleTag(int index)
        {
            CrestronConsole.PrintLine("Toggle Tag {0} : {1}", index, currentTagsEnable[index] );

            if (currentTagsEnable.ContainsKey(index))
            {
                currentTagsEnable[index] = !currentTagsEnable[index];
            }

            CrestronConsole.PrintLine("Object: {0}", JsonConvert.SerializeObject(currentTagsEnable));
            CrestronConsole.PrintLine("Tags: {0}", JsonConvert.SerializeObject(currentTags));

            activetags = new List<string>();

            foreach (var toggleobject in currentTags)
            {
                var key = toggleobject.Key;

                if (currentTagsEnable[key])
                {
                  
                    activetags.Add(toggleobject.Value);

                }

            }
            CrestronConsole.PrintLine("Active Tags: {0}", JsonConvert.SerializeObject(activetags));

            // Replaces SFX_tags_XSIG with only this tag's digital i+110 token.
            updateToggleFB(index, currentTagsEnable[index]);
            updatevisibleSFXItems();

        }

        /// <summary>
        /// j counts 1..N alongside currentTags, whose keys are contiguous from 1 in insertion
        /// order, so j matches each entry's key. The full tag XSig is then re-sent with every flag
        /// true.
        /// </summary>
        public static void showAllTags()
        {
            activetags = new List<string>();
            int j = 1;
            foreach (var tag in currentTags)
            {
                activetags.Add(tag.Value);
                currentTagsEnable[j] = true;
                j = j + 1;
            }
            CrestronConsole.PrintLine("Active Tags: {0}", JsonConvert.SerializeObject(activetags));

            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {



                    for (int i = 1; i <= currentTags.Count; i++)
                    {
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                       new XSigSerialToken(i, currentTags[i]),
                       new XSigDigitalToken(i + 100, true),
                       new XSigDigitalToken(i + 110, true)

                        });

                   

                    }
                }
                SFX_tags_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }

            updatevisibleSFXItems();


        }

        /// <summary>
        /// Sends join index+110 with the new state. For example, turning tag 2 off sends digital
        /// 112 false.
        /// </summary>
        private static void updateToggleFB(int index, bool state)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {
                    xSigMs.WriteXSigData(new XSigToken[]
                        {
                       new XSigDigitalToken(index + 110, state),

                        });
                }

                SFX_tags_XSIG = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }

        }

        /// <summary>
        /// Join i carries sfxfiles[i] and tag i carries tags[i]. Both loops start at 1, so element
        /// 0 of either list is not encoded. Tags also get a digital join i+100 set true.
        /// </summary>
        private static string getNamesTags(List<sfxfile> sfxfiles, out string XsigTags)
        {
            string _tempstring = String.Empty;
            List<string> tags = new List<string>();
            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {
                    for (int i = 1; i < sfxfiles.Count; i++)
                    {
                        foreach (var tag in sfxfiles[i].Tags)
                        {
                            if (!tags.Contains(tag))
                            {
                                tags.Add(tag);
                            }
                        }
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                            new XSigSerialToken(i, sfxfiles[i].Button)
                        });
                    }
                }
                _tempstring = new string(ms.ToArray().Select(b => (char)b).ToArray());

            }

            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {
                    for (int i = 1; i < tags.Count; i++)
                    {
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                       new XSigSerialToken(i, tags[i]),
                       new XSigDigitalToken(i + 100, true)

                        });

                    }
                }
                XsigTags = new string(ms.ToArray().Select(b => (char)b).ToArray());


            }
            return _tempstring;
        }

        /// <summary>
        /// Join i carries polfiles[i].Button, with the loop starting at 1.
        /// </summary>
        private static string getNames(List<sfxfile> polfiles)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (XSigTokenStreamWriter xSigMs = new XSigTokenStreamWriter(ms, true))
                {
                    for (int i = 1; i < polfiles.Count; i++)
                    {
                        xSigMs.WriteXSigData(new XSigToken[]
                        {
                            new XSigSerialToken(i, polfiles[i].Button)
                        });
                    }
                }
                return new string(ms.ToArray().Select(b => (char)b).ToArray());

            }
        }

        /// <summary>
        /// Maps Active to digital join 1 and Message to serial join 2, in both directions.
        /// </summary>
        public class StateObject : IXSigSerialization
        {
            public bool Active { get; set; }

            public string Message { get; set; }

            public IEnumerable<XSigToken> Serialize()
            {
                return new XSigToken[]
                {
                    new XSigDigitalToken(1, Active),
                    new XSigSerialToken(2, Message)
                };
            }

            /// <summary>
            /// Builds a new StateObject from the tokens and ignores the instance it is called on. A
            /// digital or serial token on any other join, or any analog token, throws
            /// XSigSerializationException. Joins that are absent keep their defaults (false and
            /// null). The `as T` cast returns null when T is not StateObject or a type it derives
            /// from.
            /// </summary>
            public T Deserialize<T>(IEnumerable<XSigToken> tokens) where T : class, IXSigSerialization
            {
                StateObject state = new StateObject();

                foreach (var token in tokens)
                {
                    switch (token.TokenType)
                    {
                        case XSigTokenType.Digital:
                            if (token.Index == 1)
                            {
                                state.Active = ((XSigDigitalToken)token).Value;
                                break;
                            }
                            throw new XSigSerializationException("Unexpected data within XSig information.");
                        case XSigTokenType.Serial:
                            if (token.Index == 2)
                            {
                                state.Message = ((XSigSerialToken)token).Value;
                                break;
                            }
                            throw new XSigSerializationException("Unexpected data within XSig information.");
                        case XSigTokenType.Analog:
                            throw new XSigSerializationException("Unexpected data within XSig information.");
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }

                return state as T;
            }
        }


    }
}
