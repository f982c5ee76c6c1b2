using UnityEngine;

/// <summary>
/// The game's scene script: it holds the player's coins.
/// </summary>
public class GameScene : MonoBehaviour {
  public int coinCount = 0;

  //Add coins to the player's count
  public void UpdateCoinCount(int coins) {
    coinCount += coins;
  }
}
