/// <summary>
/// Called when a WSMessageBox closes through one of its buttons: userData as given to DoModal,
/// btnIndex 0 for the left button, 1 for the right or the centre one.
/// </summary>
public delegate void WSMessageBoxDelegate(int userData, int btnIndex);
