// Stand-in for the localization API plugin: one localizer per plugin guid, texts read from JSON
// ({"locale": {"key": "text"}}), and the host's language switch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace RomesteadLocalizationAPI.Api;

public static class RomesteadLocalization
{
    private static readonly Dictionary<string, RomesteadLocalizer> Localizers = new();

    public static RomesteadLocalizer For(string guid)
    {
        if (!Localizers.TryGetValue(guid, out var localizer))
        {
            Localizers[guid] = localizer = new RomesteadLocalizer();
        }

        return localizer;
    }

    /// <summary>The host's language switch: every localizer takes the locale and tells its listeners.</summary>
    public static void SwitchLanguage(string locale)
    {
        foreach (var localizer in Localizers.Values)
        {
            localizer.Switch(locale);
        }
    }
}

public sealed class RomesteadLocalizer
{
    private const string FallbackLocale = "en";
    private readonly Dictionary<string, Dictionary<string, string>> _texts = new();

    public string CurrentLocale { get; private set; } = FallbackLocale;

    public event Action<string> LanguageChanged;

    public void RegisterJson(string path)
    {
        var locales = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(path));
        foreach (var (locale, texts) in locales)
        {
            if (!_texts.TryGetValue(locale, out var table))
            {
                _texts[locale] = table = new();
            }

            foreach (var (key, text) in texts)
            {
                table[key] = text;
            }
        }
    }

    /// <summary>The current locale's text formatted with args, else the fallback locale's, else the key.</summary>
    public string Text(string key, params object[] args)
        => string.Format(Find(CurrentLocale, key) ?? Find(FallbackLocale, key) ?? key, args);

    internal void Switch(string locale)
    {
        CurrentLocale = locale;
        LanguageChanged?.Invoke(locale);
    }

    private string Find(string locale, string key)
        => _texts.TryGetValue(locale, out var table) && table.TryGetValue(key, out var text) ? text : null;
}
