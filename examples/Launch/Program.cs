// The start: filled by its own issue.
public static class Program { public static void Main() { } }
