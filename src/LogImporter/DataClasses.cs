/*
 * Declares two enums with explicit integer codes, one for log event kinds and one for song error
 * kinds.
 */
namespace LogImporter
{
    public enum EventType
    {
        Start = 200,
        End = 201,
        Stop = 202,
        SongErrorReport = 500
    }

    public enum SongErrorType
    {
        /// <summary>
        /// Ostalo shares code 500 with EventType.SongErrorReport, but the two enums remain separate
        /// types.
        /// </summary>
        Ostalo = 500,
        Modulacija = 501,
        Markeri = 502,
        Podaci = 503,
        Duplikat = 504,
    }
}
