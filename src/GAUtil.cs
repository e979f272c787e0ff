using System.Collections.Generic;

/// <summary>
/// Turns the enums into the category, action and label strings sent to Google Analytics. Reports
/// group by these strings, so renaming one starts a separate series.
/// </summary>
public class GAUtil
{
	/// <summary>
	/// カテゴリー
	/// </summary>
	public enum GACategory
	{
		LifeCycle,
		GoogleDeveloperConsole
	}

	/// <summary>
	/// アクション
	/// </summary>
	public enum GAAction
	{
		Launch,
		GameStart,
		Result,
		FrontCamera,
		BackCamera,
		TapButton,
		SignIn,
	}

	/// <summary>
	/// ラベル
	/// </summary>
	public enum GALabel
	{
		Bad,
		Almost,
		Good,
		Excellent,
		Achievement,
		Leaderboard
	}

	/// <summary>
	/// カテゴリーのマップ
	/// </summary>
	private static Dictionary<GACategory, string> categories = new Dictionary<GACategory, string>
	{
		{GACategory.LifeCycle, "アプリのライフサイクル"},
		{GACategory.GoogleDeveloperConsole, "GoogleDeveloperConsole"},
	};

	/// <summary>
	/// アクションのマップ
	/// </summary>
	private static Dictionary<GAAction, string> actions = new Dictionary<GAAction, string>
	{
		{GAAction.Launch, "アプリ起動"},
		{GAAction.GameStart, "ゲームスタート"},
		{GAAction.Result, "ゲーム結果"},
		{GAAction.FrontCamera, "フロントカメラ"},
		{GAAction.BackCamera, "バックカメラ"},
		{GAAction.TapButton, "ボタンタップ"},
		{GAAction.SignIn, "サインイン"},
	};

	/// <summary>
	/// ラベルのマップ
	/// </summary>
	private static Dictionary<GALabel, string> labels = new Dictionary<GALabel, string>
	{
		{GALabel.Bad, "Bad"},
		{GALabel.Almost, "Almost"},
		{GALabel.Good, "Good"},
		{GALabel.Excellent, "Excellent"},
		{GALabel.Achievement, "Achievement"},
		{GALabel.Leaderboard, "Leaderboard"},
	};

	/// <summary>
	/// イベントを送信
	/// </summary>
	/// <param name='category'>
	/// カテゴリー
	/// </param>
	/// <param name='action'>
	/// アクション
	/// </param>
	/// <param name='label'>
	/// ラベル
	/// </param>
	/// <param name='value'>
	/// 値
	/// </param>
	public static void LogEvent(GACategory category, GAAction action, GALabel label, long value)
	{
		EventHitBuilder builder = new EventHitBuilder();
		builder.SetEventCategory(categories[category]);
		builder.SetEventAction(actions[action]);
		builder.SetEventLabel(labels[label]);
		builder.SetEventValue(value);
		GoogleAnalyticsV3.getInstance().LogEvent(builder);
	}

	/// <summary>
	/// イベントを送信
	/// </summary>
	/// <param name='category'>
	/// カテゴリー
	/// </param>
	/// <param name='action'>
	/// アクション
	/// </param>
	/// <param name='label'>
	/// ラベル
	/// </param>
	public static void LogEvent(GACategory category, GAAction action, GALabel label)
	{
		// Same event as the overload above, but with no value set.
		EventHitBuilder builder = new EventHitBuilder();
		builder.SetEventCategory(categories[category]);
		builder.SetEventAction(actions[action]);
		builder.SetEventLabel(labels[label]);
		GoogleAnalyticsV3.getInstance().LogEvent(builder);
	}

	/// <summary>
	///  イベントを送信
	/// </summary>
	/// <param name='category'>
	/// カテゴリー
	/// </param>
	/// <param name='action'>
	/// アクション
	/// </param>
	public static void LogEvent(GACategory category, GAAction action)
	{
		// Category and action only; neither label nor value is set.
		EventHitBuilder builder = new EventHitBuilder();
		builder.SetEventCategory(categories[category]);
		builder.SetEventAction(actions[action]);
		GoogleAnalyticsV3.getInstance().LogEvent(builder);
	}
}
