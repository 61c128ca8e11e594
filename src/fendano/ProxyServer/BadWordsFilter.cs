using System;
using System.Collections.Generic;
using System.Text;

namespace ProxyServer
{
    /// <summary>
    /// Finds a list of words in a text, ignoring case. bad holds the words the proxy masks, strict
    /// the words that block a page or close a window, white the words inside which a bad word is
    /// left alone.
    /// </summary>
    public class BadWordsFilter
    {
        public static BadWordsFilter bad = new BadWordsFilter();
        public static BadWordsFilter strict = new BadWordsFilter();
        public static BadWordsFilter white = new BadWordsFilter();

        /// <summary>
        /// The words by their first character, in lower case; longest first.
        /// </summary>
        private Dictionary<char, string[]> index = new Dictionary<char, string[]>();

        public void Init(string[] words)
        {
            List<string> list = new List<string>();
            foreach (string word in words)
            {
                if (!string.IsNullOrEmpty(word) && !list.Contains(word))
                    list.Add(word);
            }
            // Longest first, so that at one position the longest word is the one found.
            list.Sort((a, b) => b.Length.CompareTo(a.Length));
            Dictionary<char, List<string>> byFirst = new Dictionary<char, List<string>>();
            foreach (string word in list)
            {
                char first = char.ToLowerInvariant(word[0]);
                if (!byFirst.ContainsKey(first))
                    byFirst[first] = new List<string>();
                byFirst[first].Add(word);
            }
            Dictionary<char, string[]> newIndex = new Dictionary<char, string[]>();
            foreach (KeyValuePair<char, List<string>> pair in byFirst)
                newIndex[pair.Key] = pair.Value.ToArray();
            this.index = newIndex;
        }

        /// <summary>
        /// The first word found in text, or null.
        /// </summary>
        public string FindFirst(string text)
        {
            int start, length;
            return Find(text, 0, this.index, out start, out length) ? text.Substring(start, length) : null;
        }

        public bool Contains(string text)
        {
            return FindFirst(text) != null;
        }

        /// <summary>
        /// Masks each word with '*' of the same length, except where it stands inside a word of
        /// except.
        /// </summary>
        public string Mask(string text, BadWordsFilter except)
        {
            Dictionary<char, string[]> list = this.index;
            if (list.Count == 0 || string.IsNullOrEmpty(text))
                return text;
            bool[] kept = new bool[text.Length];
            Dictionary<char, string[]> exceptWords = except.index;
            int start, length;
            for (int from = 0; Find(text, from, exceptWords, out start, out length); from = start + length)
            {
                for (int i = start; i < start + length; i++)
                    kept[i] = true;
            }
            StringBuilder sb = new StringBuilder(text);
            for (int from = 0; Find(text, from, list, out start, out length); from = start + 1)
            {
                bool inside = true;
                for (int i = start; i < start + length; i++)
                    inside &= kept[i];
                if (!inside)
                {
                    for (int i = start; i < start + length; i++)
                        sb[i] = '*';
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The first place from 'from' on where one of the words stands; the longest at that place.
        /// </summary>
        private static bool Find(string text, int from, Dictionary<char, string[]> list, out int start, out int length)
        {
            string[] candidates;
            for (start = from; text != null && start < text.Length; start++)
            {
                if (!list.TryGetValue(char.ToLowerInvariant(text[start]), out candidates))
                    continue;
                foreach (string word in candidates)
                {
                    if (string.Compare(text, start, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
                        && start + word.Length <= text.Length)
                    {
                        length = word.Length;
                        return true;
                    }
                }
            }
            length = 0;
            return false;
        }
    }
}
