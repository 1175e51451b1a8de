/*
 * Answers questions about equipment attributes identified by integer type codes 1 to 20: whether a
 * data row has a positive value for a type, which entry in an equipment group first has one, the
 * localized label for a type, and how a value or a gain is printed. The group searches read
 * DataManager's group-to-list and ID-to-data tables and call IsHaveNumber on each row. The display
 * helpers read values through EquipmentInfo and pick a format per type. All members are static and
 * share no state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentTool
{
	/// <summary>
	/// First type code stored in the Attribute table; a type from 12 up minus this gives its key,
	/// so type 12 reads key 0 and type 20 reads key 8.
	/// </summary>
	public const int ThreeBaseAttributeIndex = 12;
	#region  Public Function

	/// <summary>
	/// Determines whether this instance is have three effect
	/// </summary>
	/// <returns><c>true</c> if this instance is have three effect; otherwise, <c>false</c>.</returns>
	/// <param name="_EquipmentInfo">_ equipment info.</param>
	/// <param name="_Type">_ Type.</param>
	public static int IsHaveThreeEffect (EquipmentInfo _EquipmentInfo, int _Type)
	{
		int resultID = 0;
		// Integer division gives the group key from the equipment ID, so ID 123045 belongs to
		// group 123.
		int equipBigID = _EquipmentInfo.ID / 1000;

		//如果没有，返回默认结果
		if (!DataManager.Instance.EquipmentBigIDData.ContainsKey(equipBigID)) {
			return resultID;
		}


		bool isHaveNumber = false;

		List<int> equitList = DataManager.Instance.EquipmentBigIDData [equipBigID];

		// Walks the group from its last entry to its first, so the result is the ID of the latest
		// entry with a positive value for _Type; 0 means the group is unknown or no entry
		// qualifies.
		for (int i = equitList.Count - 1; i >= 0; i--) {

			EquipmentData mData = DataManager.Instance.EquipmentData [equitList [i]];

			if (IsHaveNumber (mData, _Type)) {

				resultID = mData.Id;

				isHaveNumber = true;

				break;
			}


		}

		if (!isHaveNumber) {
			return resultID;
		}

		return resultID;
	}




	/// <summary>
	/// Determines whether this instance is have three effect01 the specified _EquipmentInfo _Type.
	/// </summary>
	/// <returns>The is have three effect01.</returns>
	/// <param name="_EquipmentInfo">_ equipment info.</param>
	/// <param name="_Type">_ Type.</param>
	public static int IsHaveThreeEffect01 (EquipmentInfo _EquipmentInfo, int _Type)
	{
		int resultID = 0;

		int equipBigID = _EquipmentInfo.ID / 1000;

		//如果没有，返回默认结果
		if (!DataManager.Instance.EquipmentBigIDData.ContainsKey(equipBigID)) {
			return resultID;
		}

		bool isHaveNumber = false;

		List<int> equitList = DataManager.Instance.EquipmentBigIDData [equipBigID];

		// Same search as IsHaveThreeEffect but from the front of the list, so it returns the
		// earliest qualifying entry of the group instead of the latest.
		for (int i = 0; i < equitList.Count; i++) {


			EquipmentData mData = DataManager.Instance.EquipmentData [equitList [i]];

			if (IsHaveNumber (mData, _Type)) {

				resultID = mData.Id;



				isHaveNumber = true;

				break;
			}



		}

		if (!isHaveNumber) {
			return resultID;
		}

		return resultID;
	}




	/// <summary>
	/// Attributes .
	/// </summary>
	/// <returns><c>true</c> if this instance is have three effect the specified _Data _EquipmentInfo.
	/// 	<c>false</c> if this instance is have three effect the specified _Data _EquipmentInfo.</returns>
	/// <param name="_Data">Data.</param>
	/// <param name="typeAttribute">Type attribute.</param>
	public static bool ThreeAttributeContainsKey (EquipmentData _Data, int typeAttribute)
	{
		// Checks the key exactly as given, with no subtraction of ThreeBaseAttributeIndex as
		// IsHaveNumber does.
		if (_Data.Attribute.ContainsKey (typeAttribute))
			return true;
		 

		return false;
	}


	public static bool AttributeContainsKey (EquipmentInfo _Data, int typeAttribute)
	{
		return ThreeAttributeContainsKey (_Data.Data, typeAttribute);
	}

	/// <summary>
	/// Equipments the info pro de.
	/// </summary>
	/// <returns>The info pro de.</returns>
	/// <param name="_type">Type.</param>
	public static string EquipmentInfoProDes (int _type)
	{
		string str = string.Empty;

		// Maps each type code to its localization key; any code outside 1 to 20 gives an empty
		// string.
		if (_type == 1) {
			str = StringLoc.Loc ("UI_VIT");
		} else if (_type == 2) {
			str = StringLoc.Loc ("UI_STR");
		} else if (_type == 3) {
			str = StringLoc.Loc ("UI_AGI");
		} else if (_type == 4) {
			str = StringLoc.Loc ("UI_INT");
		} else if (_type == 5) {
			str = StringLoc.Loc ("UI_HP");
		} else if (_type == 6) {

			str = StringLoc.Loc ("UI_AtkD");

		} else if (_type == 7) {
			str = StringLoc.Loc ("UI_DefD");
		} else if (_type == 8) {
			str = StringLoc.Loc ("UI_Dodge");
		} else if (_type == 9) {
			str = StringLoc.Loc ("UI_AtkM");
		} else if (_type == 10) {
			str = StringLoc.Loc ("UI_DefM");
		} else if (_type == 11) {
			str = StringLoc.Loc ("UI_CriM");
		} else if (_type == ThreeBaseAttributeIndex) {
			
			str = StringLoc.Loc ("UIT_MPHF");

		} else if (_type == 13) {
			
			str = StringLoc.Loc ("UIT_HPHF");
		} else if (_type == 14) {
			
			str = StringLoc.Loc ("UIT_Through");
		} else if (_type == 15) {
			
			str = StringLoc.Loc ("UIT_Ignoremagic");
		} else if (_type == 16) {
			
			str = StringLoc.Loc ("UIT_Vampire");
		} else if (_type == 17) {
			
			str = StringLoc.Loc ("UIT_EnergyDown");
		} else if (_type == 18) {
			
			str = StringLoc.Loc ("UIT_CtrlDown");
		} else if (_type == 19) {
			
			str = StringLoc.Loc ("UIT_Skilllevel");
		} else if (_type == 20) {
			
			str = StringLoc.Loc ("UIT_Resistance");
		} else {
			str = string.Empty;
		}

		return str;
	}

	/// <summary>
	/// Equipments the info po format number.
	/// </summary>
	/// <returns>The info po format number.</returns>
	/// <param name="_Info">Info.</param>
	/// <param name="_type">Type.</param>
	public static string EquipmentInfoPoFormatNumber (EquipmentInfo _Info, int _type)
	{
		float number = EquipmentProNumber (_Info, _type);

		// Types 8 and 11 hold fractions that P1 multiplies by 100, so 0.125 prints as 12.5 % with
		// culture-dependent symbol spacing.
		if (_type == 11 || _type == 8) {

			return number.ToString ("P1");


		} else if (_type == 16 || _type == 20 || _type == 18) {


			// Types 16, 18 and 20 hold whole percentages and are divided by 100 first: 15 becomes
			// 0.15 and prints as 15.0 %.
			return (number / 100).ToString ("P1");


		} else if (_type == 19) {
			// Type 19 is cast to int, dropping any fraction, so 2.9 prints as 2.
			return ((int)number).ToString ();
		}


		// Every other type prints with two decimals, so 3.456 becomes 3.46.
		return number.ToString ("f2");
	}

	public static string EquipmentInfoPoFormatNumber (EquipmentInfo _Info, EquipmentInfo _oldInfo, int _type)
	{
		float number = EquipmentProNumber (_Info, _type);

		float oldNumber = EquipmentProNumber (_oldInfo, _type);

		// Only a gain of at least 0.0001 is shown; an equal or lower new value returns an empty
		// string, so a decrease is never printed.
		if (number - oldNumber < 0.0001f) {

			return string.Empty;

		}

		if (_type == 11 || _type == 8) {

			// The difference uses the single-value formats: 0.20 against 0.15 for type 8 gives
			// 0.05, printed as 5.0 %.
			return (number - oldNumber).ToString ("P1");

		} else if (_type == 18 || _type == 16 || _type == 20) {


			return ((number - oldNumber) / 100).ToString ("P1");


		} else if (_type == 19) {
			
			return ((int)(number - oldNumber)).ToString ();
		}

		return (number - oldNumber).ToString ("f2");
	}


	/// <summary>
	/// Equipments the pro number.
	/// </summary>
	/// <returns>The pro number.</returns>
	/// <param name="_Info">Info.</param>
	/// <param name="_type">Type.</param>
	public static float EquipmentProNumber (EquipmentInfo _Info, int _type)
	{
		// Both formatting overloads get their values from EquipmentInfo.GetEquipmentAtturibe
		// through this method.
		return _Info.GetEquipmentAtturibe (_type);

	}


	public static bool IsHaveNumber (EquipmentData _Data, int _type)
	{
		float number = 0;

		int baseNumber = EquipmentTool.ThreeBaseAttributeIndex;

		// Types 1 to 7, 9 and 10 add the per-item field to its matching Base field; 8 (DODGE) and
		// 11 (CRT) use a single field.
		if (_type == 1) {

			number = _Data.VIT + _Data.VITBase;

		} else if (_type == 2) {

			number = _Data.STR + _Data.STRBase;
		} else if (_type == 3) {
			number = _Data.AGI + _Data.AGIBase;
		} else if (_type == 4) {

			number = _Data.INT + _Data.INTBase;
		} else if (_type == 5) {

			number = _Data.HP + _Data.HPBase;
		} else if (_type == 6) {
			
			number = _Data.ATK + _Data.ATKBase;

		} else if (_type == 7) {

			number = _Data.DEF + _Data.DEFBase;
		} else if (_type == 8) {

			number = _Data.DODGE;

		} else if (_type == 9) {

			number = _Data.MATK + _Data.MATKBase;
		} else if (_type == 10) {

			number = _Data.MDEF + _Data.MDEFBase;
		} else if (_type == 11) {

			number = _Data.CRT;


		} else if (_type == EquipmentTool.ThreeBaseAttributeIndex) {

			// Types 12 to 20 read Attribute at key _type minus 12; types 12, 14 and 15 also add
			// HPRecoverBase, ArmorThroughBase and MagicThroughBase.
			number = _Data.Attribute [_type - baseNumber] + _Data.HPRecoverBase;

		} else if (_type == 13) {

			number = _Data.Attribute [_type - baseNumber];
		} else if (_type == 14) {

			number = _Data.Attribute [_type - baseNumber] + _Data.ArmorThroughBase;
		} else if (_type == 15) {

			number = _Data.Attribute [_type - baseNumber] + _Data.MagicThroughBase;
		} else if (_type == 16) {

			number = _Data.Attribute [_type - baseNumber];
		} else if (_type == 17) {

			number = _Data.Attribute [_type - baseNumber];
		} else if (_type == 18) {

			number = _Data.Attribute [_type - baseNumber];
		} else if (_type == 19) {

			number = _Data.Attribute [_type - baseNumber];
		} else if (_type == 20) {

			number = _Data.Attribute [_type - baseNumber];
		} else {
			// Unknown type codes count as having no value.
			return false;
		}


		// Only a strictly positive total counts, so a zero or negative value keeps the entry from
		// qualifying in the group searches.
		return number > 0 ? true : false;
	}

	#endregion


}
