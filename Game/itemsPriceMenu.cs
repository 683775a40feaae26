/// <summary>
/// Prices: a gym upgrade by gym value / 10 + 1, and an opponent's unlock by its number.
/// </summary>
public class itemsPriceMenu
{
	public static int[] playerGymUpgradeLevel = new int[] {0, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000};
	public static int[] unlockEnemyPrice = new int[] {0, 700, 600, 500, 400, 300, 200, 100, 0};
}
