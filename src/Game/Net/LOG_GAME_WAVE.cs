// log_game_wave reply
public class LOG_GAME_WAVE
{
    public string success;
}
