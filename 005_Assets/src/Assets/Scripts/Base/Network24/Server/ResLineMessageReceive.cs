/// <summary>
/// Empty response; the toggle call gets back only ResBase fields.
/// </summary>
public class ResLineMessageReceive : ResBase 
{
}
