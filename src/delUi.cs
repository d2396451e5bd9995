/// <summary>
/// Callback type taking one bool flag, declared in the global namespace.
/// </summary>
public delegate void ActiveSet(bool flag);
