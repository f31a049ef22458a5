using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace BAS.Resources
{
    /// <summary>
    /// The program's strings, from Strings.txt beside it (a "key=text" line each), and its images,
    /// the files named by their keys in the Images folder beside it.
    /// </summary>
    public class ResMng
    {
        private static readonly StringResource strRes = new StringResource(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Strings.txt"));
        private static readonly ImageResource imgRes = new ImageResource(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images"));

        public static StringResource StrRes()
        {
            return strRes;
        }

        public static ImageResource ImgRes()
        {
            return imgRes;
        }
    }

    public class StringResource
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public StringResource(string path)
        {
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var split = line.IndexOf('=');
                if (split > 0) this.texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
        }

        /// <summary>
        /// The stored text, or the key itself where none is stored.
        /// </summary>
        public string GetString(string key)
        {
            string text;
            return null != key && this.texts.TryGetValue(key, out text) ? text : key;
        }
    }

    public class ImageResource
    {
        private readonly string folder;

        public ImageResource(string folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// Null where the key is empty or names no file.
        /// </summary>
        public Image GetImage(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            var path = Path.Combine(this.folder, key);
            return File.Exists(path) ? Image.FromFile(path) : null;
        }
    }
}
