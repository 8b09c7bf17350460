/*
 * Holds tuning numbers, save key names and the message lines, all as static fields read elsewhere.
 * Initializers run in textual order, so BROKEN_TOTAL_TAP_NUM sums the already-filled array:
 * 4000+6000+8000+12000+14000+16000+20000 = 80000.
 */
using UnityEngine;

public class Constants {

	//掘り進める回数
	public static int[] BROKEN_PART_TAP_NUM = {4000,6000,8000,12000,14000,16000,20000};

	//総合タップ回数
	public static int BROKEN_TOTAL_TAP_NUM = BROKEN_PART_TAP_NUM [0] + BROKEN_PART_TAP_NUM [1] + BROKEN_PART_TAP_NUM [2] + BROKEN_PART_TAP_NUM [3] + BROKEN_PART_TAP_NUM [4] + BROKEN_PART_TAP_NUM [5] + BROKEN_PART_TAP_NUM [6];


	//BGM音量の保存名
	public static string BGM_FLG_NAME = "BGM_FLG";
	//総合タップ回数の保存名
	public static string SAVE_TOTAL_TAP_NUM = "SAVE_TOTAL_TAP_NUM";
	//部分タップ回数の保存名
	public static string SAVE_PART_TAP_NUM = "SAVE_PART_TAP_NUM";
	//壊した陶器数
	public static string SAVE_PART_NUM = "SAVE_PART_NUM";

	/// <summary>
	/// GameClearController reads SAVE_CLEAR_FLAG with a default of 0 to choose between its two
	/// clear popups.
	/// </summary>
	public static string SAVE_MESSAGE_NUM = "SAVE_MESSAGE_NUM";
	public static string SAVE_CLEAR_FLAG = "SAVE_CLEAR_FLAG";

	public static string FIRST_START_FLAG = "FIRST_START_FLAG";

	//メッセージ切り替え回数
	public static int MESSAGE_CHANGE_NUM = 300;

	//メッセージのランダム基数
	public static int MESSAGE_RANDOM_BASE = 5;

	//広告を表示する割合
	public static int AD_SHOW_COUNT = 500;

	//どれだけの時間タップしていたら、タップ威力アップか
	public static float TAP_POW_UP_TIME = 15.0f;

	/// <summary>
	/// Holds 35 lines, indexed 0 to 34; "\n" breaks a line inside the displayed text.
	/// </summary>
	public static string[] MESSAGE = {
		"ここまできてくれたのね。",
		"貴方の名前教えて。",
		"とても寒いわ。",
		"貴方の手は温かいのね。",
		"少し眠るわ。",
		"私はなぜここにいるのかしら。",
		"どうしても思い出せないの。",
		"もうどれくらい\nここにいるのかしら。",
		"私に話しかけてくれたのはなぜ？",
		"どうしてここに来たの？",
		"あの頃はすごく楽しかったわ。",
		"みんな笑顔だったね。",
		"平和って素敵ね。",
		"あの頃見た夕焼けを\nまた見てみたいわ。",
		"森の中に湖があって\nよく行ったわ。",
		"独立記念日のお祭りは\n楽しかったわ。",
		"いろんな人が\nお祝いしていたわ。",
		"隣の国の王子も来てくれた。",
		"みんな心の底から笑ってた。",
		"とてもいい天気だった。",
		"本当に楽しかったわ。",
		"お城の兵士達は\nお酒好きが多くて大変だったわ。",
		"お父様もお酒が好きで\n兵長と競ってたわ。",
		"ずっと昼間の活気の\n余韻に浸ってたわ。",
		"また来年の独立記念日が\n待ち遠しかった。",
		"すごく暗く怖かったわ…。",
		"あの時の空の色は忘れられない。",
		"みんなどうしてるのかな…。",
		"お父様もお母様も元気かしら？",
		"みんなどこに行ったのかしら…。",
		"あの時は\nもうだめだとおもったわ。",
		"何度も後ろを振り返ったわ。",
		"あの時の森の静けさを\n忘れられない…。",
		"どこまでもどこまでも\n闇が続いていた。",
		"ただの闇ではない\nたくさんの色が混ざった闇だった。"
	};

}
