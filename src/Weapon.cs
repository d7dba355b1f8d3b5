/*
 * Holds one weapon's stats and bullet counters; the constructor copies its arguments and derives
 * two counters from the ammo figures.
 */
using UnityEngine;

[System.Serializable]
public class Weapon {
	public string name;
	public float damage;
	public float fireRate;
	public int reloadSpeed;
	public int ammoCapacity ;
	public int totalAmmo;
	public string weaponDescription;

	public int remainingBullets;
	public int totalBullets;
	public int curBullet;

	public Weapon(string name, float damage, float fireRate, int reloadSpeed, int ammoCapacity, int totalAmmo, string weaponDescription) {
		this.name = name;
		this.damage = damage;
		this.fireRate = fireRate;
		this.reloadSpeed = reloadSpeed;
		this.ammoCapacity = ammoCapacity;
		this.totalAmmo = totalAmmo;
		this.weaponDescription = weaponDescription;

		// The total is the reserve plus one magazine: totalAmmo 90 and ammoCapacity 30 give 120.
		totalBullets = totalAmmo + ammoCapacity;
		// remainingBullets starts at the reserve alone, and curBullet stays at 0.
		remainingBullets = totalAmmo;
	}
}
