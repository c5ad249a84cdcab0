/// <summary>
/// The end-of-stage dialog: a message dialog with its close button and result delegate.
/// </summary>
public class MyEndStageDialogBoxManager : MyMessageDialogBoxManager {
}
