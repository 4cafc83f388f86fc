using UnityEngine;

/// <summary>
/// A session in the hall with the hall level's root object, as the GameHall scene holds it: its
/// GameHall script runs the client's frame update, so the server's messages keep coming in.
/// </summary>
public class HallSession : GameSession
{
    public HallSession(string replies) : base(replies)
    {
    }

    protected void EnterHallScene()
    {
        EnterHall();
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        GameObject hall = NewObject("GameHall");
        hall.AddComponent<ChatWindow>();
        hall.AddComponent<ScreenEffect>();
        hall.AddComponent<GameHall>();
        Engine.Tick(0.02f);
    }
}
