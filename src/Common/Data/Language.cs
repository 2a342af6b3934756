/*
 * Plain holder that pairs an ELangType with a culture string and a value string.
 */
using SDManager3.Common.Settings;
using System;

namespace SDManager3.Common.Data
{
    public class Language
    {
        public ELangType Enum { get; set; }
        public string Culture { get; set; }
        public string Value { get; set; }
    }
}
