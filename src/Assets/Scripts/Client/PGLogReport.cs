/// <summary>
/// Trace of the login and socket steps (written to the log, marked as such).
/// </summary>
public class PGLogReport
{
    private static PGLogReport _instance;

    public static PGLogReport Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PGLogReport();
            }
            return _instance;
        }
    }

    public void Log(string message)
    {
        Debuger.Log("[PGLogReport] " + System.DateTime.Now.ToString("HH:mm:ss") + " " + message);
    }
}
