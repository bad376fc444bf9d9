/*
 * Item classification enums. ItemClass sorts items broadly, and WeaponType lists kinds of weapon
 * mechanics. ItemType lists every item in numeric bands: tools and weapons from 0, food and drink
 * from 100, materials from 300, and equipment, crafting resources, clothing and building pieces
 * from 500 up. The explicit values keep each member's number fixed when members are added, which
 * matters because Unity serializes enums as integers.
 */
using UnityEngine;

public enum ItemClass
{
    Weapon = 0,
    Food = 1,
    Others = 2,
    /// <summary>
    /// Clothes jumps to 100, leaving room for more general classes below it.
    /// </summary>
    Clothes = 100,
}
public enum WeaponType
{
    /// <summary>
    /// Starts at 1, and the later members count up without explicit values: Grenade 2, Melee 3, Bow
    /// 4, FishingRod 5.
    /// </summary>
    Gun = 1,
    Grenade ,
    Melee,
    Bow ,
    FishingRod,
}
public enum ItemType
{
	None = -1,

	//тулы
	Fists = 0,

	/// <summary>
	/// PickAxe, Knife, Axe and Sword, together with Fists, are the types WeaponTrigger lets damage
	/// resource nodes.
	/// </summary>
	PickAxe = 1,
	Knife = 2 ,
	Club = 3,
	Axe = 4,
	Sword =5,
	Spear = 6,
	Pistol = 7,
	Bow = 8,
	Arrow = 9,
	Rifle = 10,
	FishingPole = 11,

	//пища и питье  
	Coconut = 100,
	Banana = 101,
    Potatoes = 102,
	Berries = 103,

	HealthPack  = 104,







	/// <summary>
	/// Continues the food band directly after HealthPack 104.
	/// </summary>
	Fish = 105,
	Meat = 106,
	FriedMeat = 107,
	Chocolate = 108,		   // служит бонусом к другим параметрам
	Soda  = 109,			   // служит бонусом к другим параметрам
	Water = 110,
    Drugs = 111, // больше ест
	HealPotion = 112, // хп



	//материалы
	Wood = 300,
	Stone = 301,
	Iron = 302,
	Flower = 303,
	Bottle  = 304,
	Stick  = 305,
    Campfire = 306,
	Matches = 307,

	//tools 
	Map = 500,  
    Daybook  = 501, 
	Flashlight = 502, 
    Sunglasses = 503, 
	Sandwatches = 504, 
	TownSign = 505,
	Newspaper = 506, // получить текст
    Radio = 507, // анимации прослушки 

	//tools 
	AntiRadSuit = 508, // overheat damage 
	AirTank = 509,
	Portal = 510,
	Cave = 511,

	//кракфт ресурсы
	AnimalSkin = 512,
	Charcoal = 513,
	Flint = 514,
	Fiber = 515,
	Cloth = 516,
	Leather = 517,
	Rope = 518,
	CornSeed = 519,
	SunflowerSeed= 520,
	CarrotSeed = 521,
	Carrot = 522,
	Oil = 523,



	//клиффы
	ClothShirt = 524,
	ClothPlants = 525,
	ClothBoots = 526,
	FirstAidAdd = 527,

	//строительство

	//floors
	BFloor = 528,
	BWall = 529,
	BWallWW = 530,
	BWallWD = 531,
	BTable = 532,
	BTableM = 533,
	BTableS = 534,
	BStair = 535,
	BBox = 536,
	BBed = 537,
	BRoof = 538,
	BTorch = 539,
	BTableW  = 540,
	BTableA = 541,
	BTableB = 542,
	BMetalTrap = 543,
	YHat = 544,
	YBody = 545,
	YHands = 546,
	YLags = 547,
	YSteps = 548,

	/// <summary>
	/// The 500 band runs without gaps from Map up to Grass at 550, across tools, resources,
	/// clothing and building pieces.
	/// </summary>
	Nail = 549,
	Grass = 550
}
