/// <summary>
/// The end-of-category dialog: a message dialog with its close button and result delegate.
/// </summary>
public class MyEndCategoryDialogBoxManager : MyMessageDialogBoxManager {
}
