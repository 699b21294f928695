// Small working replacement for the INIParser asset: opens an INI file and reads typed values by
// section and key, handing the parsing on to the ini-parser-netstandard package.
using System.Globalization;
using System.IO;
using IniParser.Model;
using IniParser.Parser;

public class INIParser
{
    IniData data;

    public void Open(string path)
    {
        var parser = new IniDataParser();
        parser.Configuration.AllowDuplicateKeys = true;
        parser.Configuration.AllowDuplicateSections = true;
        parser.Configuration.SkipInvalidLines = true;
        data = File.Exists(path) ? parser.Parse(File.ReadAllText(path)) : new IniData();
    }

    public void Close() => data = null;

    public string ReadValue(string section, string key, string defaultValue)
    {
        var value = data?[section]?[key];
        return value ?? defaultValue;
    }

    public bool IsSectionExists(string section) => data != null && data.Sections.ContainsSection(section);

    public int ReadValue(string section, string key, int defaultValue) =>
        int.TryParse(ReadValue(section, key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;

    public double ReadValue(string section, string key, double defaultValue) =>
        double.TryParse(ReadValue(section, key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
}
