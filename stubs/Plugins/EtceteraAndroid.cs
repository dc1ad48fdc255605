// Stand-in for the Etcetera Android plugin's mail composer, written from this project's callers: there is
// no device here, so the composer records the mail it would open.
using System.Collections.Generic;

public static class EtceteraAndroid
{
    /// <summary>Mails asked for: to, subject, body.</summary>
    public static readonly List<string[]> Mails = new List<string[]>();

    internal static void Reset() { Mails.Clear(); }

    public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
    {
        Mails.Add(new[] { toAddress, subject, text });
    }
}
