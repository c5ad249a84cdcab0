/// <summary>
/// Every screen and dialog box. Each one is an object of the same name under "UI Root/Camera".
/// </summary>
public enum MyScreensEnum
{
	StartScreen,
	PlayScreen,
	ChooseCategoryScreen,
	ChooseStageScreen,
	InAppAdScreen,
	CoinShopDialogBox,
	SelectLanguageDialogBox,
	DailyFreeCoinDialogBox,
	MessageDialogBox,
	HintDialogBox,
	EndLevelDialogBox,
	EndStageDialogBox,
	EndCategoryDialogBox,
	EndGameDialogBox
}
