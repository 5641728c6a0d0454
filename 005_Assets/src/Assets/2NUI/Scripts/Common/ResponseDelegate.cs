/// <summary>
/// Parameterless void delegate type named Callback, for any handler without arguments.
/// </summary>
public delegate void Callback();
