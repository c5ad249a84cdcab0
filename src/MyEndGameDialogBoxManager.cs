/// <summary>
/// The end-of-game dialog: a message dialog with its close button and result delegate.
/// </summary>
public class MyEndGameDialogBoxManager : MyMessageDialogBoxManager {
}
