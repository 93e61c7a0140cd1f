// Stand-in for the game's login and game server: filled by its own issue.
public static class Program { public static void Main() { } }
