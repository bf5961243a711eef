/// <summary>
/// Receives the ticks of a SYMEDORNet_Timer; the caller that starts the timer hands it in.
/// </summary>
public interface SYMEDORNet_ITimerEvent
{
    void OnTimer(int timerID);
}
