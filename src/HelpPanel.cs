/*
 * Fills the help panel's two text lines and portrait for one topic at a time, in the player's
 * saved language. Awake reads the language first. Each topic method is reached through SendMessage
 * by its name. It picks the French, Russian or Chinese strings, falls back to English otherwise,
 * then sets the portrait. Clicking the panel runs the same hide sequence as the separate close
 * script: play the hide animation, wait, then deactivate.
 */
using UnityEngine;
using System.Collections;

public class HelpPanel : MonoBehaviour {

	public GUITexture Close;
	public GUIText Line1;
	public GUIText Line2;
	public GameObject Panel;
	public GUITexture Portrait;
	/// <summary>
	/// The topic methods index this with 0 or 1, so it needs at least two textures.
	/// </summary>
	public Texture2D[] PortraitPic;
	
	private string Language;
	
	void Awake () { 
	
	// Read once on awake, before any Start sends a topic. Any value other than French, Russian or
	// Chinese, including a missing key (empty string), falls through to English.
	Language = PlayerPrefs.GetString("Language");
	
	}
	
	/// <summary>
	/// Starts the timed close as a coroutine so the half-second wait does not block the frame.
	/// </summary>
	void OnMouseDown () {
	StartCoroutine( ClosePanel());
	}
	
	IEnumerator ClosePanel () {
		Panel.animation.Play("HelpPanel_hide");
		// Deactivating right away would cut off the hide animation, so the panel stays active for
		// 0.5 s.
		yield return new WaitForSeconds (0.5f);
		Panel.SetActive(false);
	}
	
	/// <summary>
	/// Each topic method overwrites both lines, so no text from an earlier topic survives. The
	/// comparisons are exact and case-sensitive, so a saved value such as "french" gets English.
	/// </summary>
	void Home() {
	if (Language=="French")
		{
		Line1.text = "Bienvenue au menu principal, pilote!" ;
		Line2.text = "Lance une course ou passe me voir au garage!"; }
		
	else if (Language=="Russian")
		{
		Line1.text = "Добро пожаловать в главное меню, пилот!" ;
		Line2.text = "Начни гонку или загляни ко мне в гараж!"; }
		
	else if (Language=="Chinese")
		{
		Line1.text = "欢迎来到主菜单，飞行员！" ;
		Line2.text = "开始比赛，或者来车库找我吧！"; }
		
	else
		{
		Line1.text = "Welcome to the main menu, pilot!" ;
		Line2.text = "Start a race or come and see me at the garage!"; }
		
	// Portrait 0 is also used by Garage, Succes and Settings.
	Portrait.texture=PortraitPic[0];

	}
	
	void Garage() {
	if (Language=="French")
		{
		Line1.text = "Je te présente Zeek mon mécano" ;
		Line2.text = "Il fait des merveilles avec trois fois rien!"; }
		
	else if (Language=="Russian")
		{
		Line1.text = "Я представляю мой механик Zeek" ;
		Line2.text = "Это делает чудеса на шнурке!"; }
		
	else if (Language=="Chinese")
		{
		Line1.text = "我太崇拜我的技师了," ;
		Line2.text = "他只需极低的成本就能创造奇迹！"; }
		
	else
		{
		Line1.text = "I present my mechanic Zeek" ;
		Line2.text = "It does wonders with a shoestring!"; }
		
	Portrait.texture=PortraitPic[0];

	}
	
	/// <summary>
	/// Unlike the menu topics, the ship-upgrade topics switch the portrait to index 1.
	/// </summary>
	void Stats() {
	
	if (Language=="French")
		{
		Line1.text = "Je peux bricoler ton vaisseau si tu veux!" ;
		Line2.text = "Avec un peu de cash je peux en faire vrai bolide!"; }
		
	else if (Language=="Russian")
		{
		Line1.text = "Я могу возиться с вашего корабля, если вы хотите!" ;
		Line2.text = "Я могу сделать реальные огненный шар!"; }
		
	else if (Language=="Chinese")
		{
		Line1.text = "花些钱我就能提升你的飞艇性能," ;
		Line2.text = "让它出类拔萃"; }
		
	else
		{
		Line1.text = "I can improve your ship if you like" ;
		Line2.text = "With some cash I can make it awesome!"; }
		
	// Portrait 1 is shared by Stats, Skin, PowerUps1 and PowerUps2.
	Portrait.texture=PortraitPic[1];

	}
	
	void Skin() {
	
	if (Language=="French")
		{
		Line1.text = "La peinture de base te plait pas, on va arranger ca!" ;
		Line2.text = "Certaines peintures se débloquent suivant tes exploits "; }
		
	else if (Language=="Russian")
		{
		Line1.text = "База краска не нравится, мы это исправим!" ;
		Line2.text = "Некоторые картины будут разблокированы после ваших подвигов"; }
		
	else if (Language=="Chinese")
		{
		Line1.text = "不喜欢原本的颜色？" ;
		Line2.text = "没问题交给我吧！"; }
		
	else
		{
		Line1.text = "You don't like the basic paint!" ;
		Line2.text = "No matter I'll fix it!"; }
		
	Portrait.texture=PortraitPic[1];

	}
	
	void PowerUps1() {
	
		if (Language=="French")
		{
		Line1.text = "Achète et équipe toi d'une de mes super fonctions!" ;
		Line2.text = "En les améliorant le temps de recharge diminue"; }
		
	else if (Language=="Russian")
		{
		Line1.text = "Купить и команды вы одна из моих больших функций" ;
		Line2.text = "Благодаря повышению время восстановления уменьшается"; }
		
	else if (Language=="Chinese")
		{
		Line1.text = "购买并装备这些技能吧！" ;
		Line2.text = "提升技能等级减少冷却时间."; }
		
	else
		{
		Line1.text = "Buy and team you one of my great features!" ;
		Line2.text = "Improve them and reduce their cooldown"; }
		
	Portrait.texture=PortraitPic[1];

	}
	
	void PowerUps2() {
	
	if (Language=="French")
		{
		Line1.text = "Les fonctions passives sont automatiques" ;
		Line2.text = "Elles te donnent un bonus régulier"; }
		
	else if (Language=="Russian")
		{
		Line1.text = "Пассивные функции автоматического" ;
		Line2.text = "Они дают вам регулярные бонусы"; }
		
	else if (Language=="Chinese")
		{
		Line1.text = "被动效果将自动释放。" ;
		// Line2 is set to empty here rather than skipped, so the previous topic's second line does
		// not stay on screen.
		Line2.text = ""; }
		
	else
		{
		Line1.text = "Passive functions are automatic!" ;
		Line2.text = "They give you a regular bonus"; }
		
	Portrait.texture=PortraitPic[1];

	}
	
	/// <summary>
	/// Reached by the message name "Succes", spelled the same way in Help; renaming only one side
	/// stops this text from updating.
	/// </summary>
	void Succes() {
	
	if (Language=="French")
		{
		Line1.text = "Les succès se valident suivant tes exploits" ;
		Line2.text = "Touche les pour récupérer ta récompense!"; }
		
	else if (Language=="Russian")
		{
		Line1.text = "Успех после проверки ваших подвигах" ;
		Line2.text = "Ключ, чтобы получить свою награду!"; }
		
	else if (Language=="Chinese")
		{
		Line1.text = "成就可以用来查看你达成的壮举！" ;
		Line2.text = "轻触获得奖励！"; }
		
	else
		{
		Line1.text = "Successes to validate following your exploits!" ;
		Line2.text = "Touch them to get your reward!"; }
		
	Portrait.texture=PortraitPic[0];

	}
	
	void Settings() {
	
	if (Language=="French")
		{
		Line1.text = "Tu peux modifier la qualité des graphismes" ;
		Line2.text = "Ou modifier les commandes"; }
		
	else if (Language=="Russian")
		{
		Line1.text = "Вы можете изменить качество графики" ;
		Line2.text = "Или изменение заказов"; }
		
	else if (Language=="Chinese")
		{
		Line1.text = "你可以调整画面质量并选择操控方式！" ;
		// As in PowerUps2, the empty string clears the second line.
		Line2.text = ""; }
		
	else
		{
		Line1.text = "You can Change graphic settings" ;
		Line2.text = "Or choose your control style!"; }
		
	Portrait.texture=PortraitPic[0];

	}
	
}
