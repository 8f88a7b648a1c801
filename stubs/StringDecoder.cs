// Stand-in: the program hides some of its own strings behind numbers. This decodes none of them
// (by design of the project's rules) and gives an empty string for every number.
public static class StringDecoder
{
    public static string DecodeString(int number)
    {
        return string.Empty;
    }
}
