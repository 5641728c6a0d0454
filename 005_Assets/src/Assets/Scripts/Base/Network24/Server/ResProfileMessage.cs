/// <summary>
/// Empty response; the profile-message call returns only ResBase fields.
/// </summary>
public class ResProfileMessage : ResBase 
{
}
