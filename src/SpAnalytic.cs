using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Counts what happens in one play of a level and sends it as one event.
/// </summary>
public static class SpAnalytic
{
    public class PartidaSession
    {
        public int _muertes;
        public int _adsRestart;
        public int _diamontRestart;
    }

    public static PartidaSession GameSession = new PartidaSession();

    public static void ReiniciarGameSession()
    {
        GameSession = new PartidaSession();
    }

    public static void EnviarPartidaSession()
    {
        Analytics.CustomEvent("PartidaSession", new Dictionary<string, object>
        {
            { "muertes", GameSession._muertes },
            { "adsRestart", GameSession._adsRestart },
            { "diamontRestart", GameSession._diamontRestart }
        });
    }
}
