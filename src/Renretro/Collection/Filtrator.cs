/*
 * Tests a URI against a list of regular expressions. Filter returns false as soon as any pattern
 * matches the absolute URI, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Renretro.Collection
{
    public class Filtrator
    {
        public List<string> Patterns { get; set; }

        public bool Filter(Uri uri)
        {
            // An empty Patterns list lets every URI return true.
            foreach (var pattern in this.Patterns)
            {
                if (Regex.IsMatch(uri.AbsoluteUri, pattern,RegexOptions.IgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
