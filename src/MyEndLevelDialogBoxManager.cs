/// <summary>
/// The end-of-level dialog: a message dialog with its close button and result delegate.
/// </summary>
public class MyEndLevelDialogBoxManager : MyMessageDialogBoxManager {
}
