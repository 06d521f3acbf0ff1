/*
 * Shared static strings: the game's name plus freeGames and freeCoins.
 */
using UnityEngine;

public class StringData 
{
	public static string gameName = "Diamond-Dozer-Coin-Pusher";
	public static string freeGames;
	public static string freeCoins;
}
