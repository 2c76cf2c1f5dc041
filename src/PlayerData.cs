/*
 * Holds the player's saved state as plain public fields with no logic of its own: high scores,
 * money, fruit stock, per-part vehicle colours, the juice list, storage and fridge counts, vehicle
 * popularity, availability and ownership flags, diamonds and one-time prompt flags. Because the
 * class is marked serializable, these fields make up the stored shape of an instance, and values
 * are read and written directly with no checks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The attribute lets formatters write and read the whole object, field by field. Renaming,
/// retyping or removing a field changes the stored shape, so data written before such a change may
/// not load back into it. There is no constructor, so a new instance starts with every number at 0,
/// every flag false and juiceList null.
/// </summary>
[System.Serializable]
class PlayerData
{
	//High Scores
	public float speedRailMiniGamesHighScore;
	/// <summary>
	/// Regular and mini-game scores sit in separate fields per game; nothing here compares them or
	/// limits their range.
	/// </summary>
	public float speedRailHighScore;
	public float popAWheelieHighScore;
	public float popAWheelieMiniGamesHighScore;
	public float ronnieRocketHighScore;
	public float ronnieRocketMiniGameshighScore;
	public float hackAShaqHighScore;
	public float hackAShaqMiniGamesHighScore;
	public float scooterMadnessHighScore;
	public float scooterMadnessMiniGamesHighScore;
	public float copterHighScore;

	//Money
	public float money;

	//Cool Stuff
	public bool instructionsShown;

	//Produce
	public int strawBerriesInStock;
	/// <summary>
	/// Stock counts are plain ints with no lower bound set in this class.
	/// </summary>
	public int pineapplesInStock;
	public int bananasInStock;
	public int lemonsInStock;
	public int pearsInStock;
	public int watermelonsInStock;
	public int orangesInStock;
	public int applesInStock;

	//Colors
	public float bicycleCircleColorR;
	/// <summary>
	/// Each colour is split into separate R, G and B floats with no alpha. Storing a Color means
	/// copying its r, g and b, and reading one back means building new Color(r, g, b), which gives
	/// alpha 1. Channels default to 0, so a part never given a colour reads back as black.
	/// </summary>
	public float bicycleCircleColorG;
	public float bicycleCircleColorB;
	/// <summary>
	/// Shadow colours are stored apart from their base colours and are not derived from them here.
	/// </summary>
	public float bicycleCircleShadowColorR;
	public float bicycleCircleShadowColorG;
	public float bicycleCircleShadowColorB;
	public float bicycleFrontPedalColorR;
	public float bicycleFrontPedalColorG;
	public float bicycleFrontPedalColorB;
	public float bicycleSeatColorR;
	public float bicycleSeatColorG;
	public float bicycleSeatColorB;
	public float bicycleSeatShadowColorR;
	public float bicycleSeatShadowColorG;
	public float bicycleSeatShadowColorB;
	public float bicyclePoleColorR;
	public float bicyclePoleColorG;
	public float bicyclePoleColorB;
	public float bicyclePoleShadowColorR;
	public float bicyclePoleShadowColorG;
	public float bicyclePoleShadowColorB;
	public float bicycleHornColorR;
	public float bicycleHornColorG;
	public float bicycleHornColorB;
	public float bicycleHornShadowColorR;
	public float bicycleHornShadowColorG;
	public float bicycleHornShadowColorB;
	public float bicycleBodyColorR;
	public float bicycleBodyColorG;
	public float bicycleBodyColorB;
	public float bicycleBodyShadowColorR;
	public float bicycleBodyShadowColorG;
	public float bicycleBodyShadowColorB;
	public float KSHandleColorR;
	public float KSHandleColorG;
	public float KSHandleColorB;
	public float KSColor1R;
	public float KSColor1G;
	public float KSColor1B;
	public float KSColor2R;
	public float KSColor2G;
	public float KSColor2B;
	public float KSColor3R;
	public float KSColor3G;
	public float KSColor3B;
	public float KSColor4R;
	public float KSColor4G;
	public float KSColor4B;
	public float KSShadow1R;
	public float KSShadow1G;
	public float KSShadow1B;
	public float KSShadow2R;
	public float KSShadow2G;
	public float KSShadow2B;
	public float KSShadow3R;
	public float KSShadow3G;
	public float KSShadow3B;
	public float KSShadow4R;
	public float KSShadow4G;
	public float KSShadow4B;
	public float scooterBodyR;
	public float scooterBodyG;
	public float scooterBodyB;
	public float scooterBodyShadowR;
	public float scooterBodyShadowG;
	public float scooterBodyShadowB;
	public float scooterBumpersR;
	public float scooterBumpersG;
	public float scooterBumpersB;
	public float scooterBumpersShadowR;
	public float scooterBumpersShadowG;
	public float scooterBumpersShadowB;
	public float scooterHandleR;
	public float scooterHandleG;
	public float scooterHandleB;
	public float scooterHandleShadowR;
	public float scooterHandleShadowG;
	public float scooterHandleShadowB;
	public float scooterSeatR;
	public float scooterSeatG;
	public float scooterSeatB;
	public float scooterSeatShadowR;
	public float scooterSeatShadowG;
	public float scooterSeatShadowB;
	public float SVColorR;
	public float SVColorG;
	public float SVColorB;
	public float SVShadowColorR;
	public float SVShadowColorG;
	public float SVShadowColorB;
	public float WC1R;
	public float WC1G;
	public float WC1B;
	public float WC2R;
	public float WC2G;
	public float WC2B;
	public float WC3R;
	public float WC3G;
	public float WC3B;
	public float WCShadow1R;
	public float WCShadow1G;
	public float WCShadow1B;
	public float WCShadow2R;
	public float WCShadow2G;
	public float WCShadow2B;
	public float WCShadow3R;
	public float WCShadow3G;
	public float WCShadow3B;
	public float WCSmallWheelR;
	public float WCSmallWheelG;
	public float WCSmallWheelB;
	public float WCSmallWheelShadowR;
	public float WCSmallWheelShadowG;
	public float WCSmallWheelShadowB;
	public float WCWheel1R;
	public float WCWheel1G;
	public float WCWheel1B;
	public float WCWheel1ShadowR;
	public float WCWheel1ShadowG;
	public float WCWheel1ShadowB;
	public float WCWheel2R;
	public float WCWheel2G;
	public float WCWheel2B;
	public float WCWheel2ShadowR;
	public float WCWheel2ShadowG;
	public float WCWheel2ShadowB;

	//Sum mass
	public int sumMass;

	//Juice List
	public List<BlenderLid.Juices> juiceList;

	//Storage
	public int storageSpace;
	/// <summary>
	/// storageSpace and maxStorageSpace are independent ints; no rule here keeps the first within
	/// the second.
	/// </summary>
	public int maxStorageSpace;

	//Fridge Count
	public int fridgeCount;

	//Victory Scene Loaded
	public bool victorySceneLoaded;

	//Intro Shown
	public bool introShown;

	//Popularities
	public float kickScooterPopularity;
	/// <summary>
	/// Popularity values are floats with no range set in this class.
	/// </summary>
	public float cyclistPopularity;
	public float wheelchairPopularity;
	public float standingVehiclePopularity;
	public float scooterPopularity;

	//Are the vehicles coming
	public bool kickScooterComing;
	/// <summary>
	/// The Coming flags and the has flags below are separate booleans per vehicle, so a vehicle can
	/// be marked as coming whether or not the player has it.
	/// </summary>
	public bool cyclistComing;
	public bool wheelchairComing;
	public bool standingVehicleComing;
	public bool scooterComing;

	//Does the player have the specified vehicle
	public bool hasKS;
	public bool hasCycle;
	public bool hasSV;
	public bool hasWC;
	public bool hasScooter;

	//Diamonds
	public int diamondCount;
	/// <summary>
	/// diamondCount and totalDiamonds are two separate counts, and nothing here ties one to the
	/// other.
	/// </summary>
	public int totalDiamonds;

	//Has the player been asked for review
	public bool askedForReview;
}
