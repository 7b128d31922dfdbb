/// <summary>
/// Empty class with no fields or members of its own.
/// </summary>
public class TLData
{
}
