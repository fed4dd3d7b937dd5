using UnityEngine;

/// <summary>Energy to play levels, kept in PlayerPrefs; a new player starts full.</summary>
public class EnergyHandler : SingeltonBase<EnergyHandler>
{
	public const int FULL_ENERGY = 5;

	public int getEnergy() { return PlayerPrefs.GetInt("Energy", FULL_ENERGY); }
	public bool isEnergyAvailable() { return getEnergy() > 0; }
	public void consumeEnergyForLevel() { PlayerPrefs.SetInt("Energy", getEnergy() - 1); }
}
