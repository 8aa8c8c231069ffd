namespace Audio4GD
{
    using System.Collections.Generic;

    /// <summary>
    /// One sub theme: its title, the URL of its image, its sound effects and pattern-of-life files
    /// and the end-of-session file of its parent theme.
    /// </summary>
    public class Theme
    {
        public string Title { get; set; }
        public string image { get; set; }
        public List<sfxfile> SoundFXFiles { get; set; }
        public List<sfxfile> PatternOfLifeFiles { get; set; }
        public sfxfile EndofSession { get; set; }
    }

    /// <summary>
    /// One sound file: the name shown on its button, the tags taken from its file name, and its
    /// paths on the processor and on the core.
    /// </summary>
    public class sfxfile
    {
        public string Button { get; set; }
        public List<string> Tags { get; set; }
        public string Filename { get; set; }
        public string FullPath { get; set; }
        public string QSYSPath { get; set; }
    }
}
