/*
 * Defines string keys for game data as public static string fields, grouped under //// section
 * markers by table, one field per entry. Code refers to a key through its field, for example
 * GDEItemKeys.Stage_Stage_12 for "Stage_12", so changing a key's text here changes it for every
 * reader of that field. Every initializer is a plain literal, so the fields share no state, depend
 * on no other field and need no call order; the runtime assigns them all before any of them is
 * first read. Nothing here checks that a key exists in any data set; the strings are only names.
 */
using UnityEngine;

namespace GameDataEditor
{	
	/// <summary>
	/// Every member is static, so the keys are read through the type name and an instance carries
	/// nothing. Each field follows one naming rule: the section name, an underscore, then the key
	/// itself, so CharacterBasic_Minion_B12 holds "Minion_B12" and Bldg_bldg_forge_03 holds
	/// "bldg_forge_03". No two fields hold the same string, so a value points back to exactly one
	/// field. The fields are neither const nor readonly: any code may assign a new value, and every
	/// later reader sees it. Because they are not constants, a C# switch cannot use them as case
	/// labels; callers compare with == or string.Equals, which are ordinal and case-sensitive.
	/// </summary>
	public class GDEItemKeys
	{
		 /// <summary>
		 /// Does nothing. C# does not allow a static field to be read through an instance, so an
		 /// object made here gives no access to the keys.
		 /// </summary>
		 public GDEItemKeys()
		{
		}

		////GameVersion
		public static string GameVersion_VERSION = "VERSION";

		////ExtraValue
		public static string ExtraValue_GlobalVal_1 = "GlobalVal_1";

		////CharacterBasic
		public static string CharacterBasic_Base_B1 = "Base_B1";

		/// <summary>
		/// The two sections above hold one key each, "VERSION" and "GlobalVal_1". CharacterBasic
		/// holds 93 keys in four runs that share the "_B" marker: Base_B1 and Base_B2, Hero_B1 to
		/// Hero_B7, Minion_B1 to Minion_B57, and Tower_B1 to Tower_B30 with 19 to 21 left out. The
		/// CharacterGrowth section below repeats the same runs and numbers with "_G", so the names
		/// pair up by swapping B for G; for example, "Hero_B4" pairs with "Hero_G4".
		/// </summary>
		public static string CharacterBasic_Base_B2 = "Base_B2";

		/// <summary>
		/// The Hero run has no gaps, so a key built as "Hero_B" plus n exists for n from 1 through
		/// 7 and for no other n.
		/// </summary>
		public static string CharacterBasic_Hero_B1 = "Hero_B1";

		public static string CharacterBasic_Hero_B2 = "Hero_B2";

		public static string CharacterBasic_Hero_B3 = "Hero_B3";

		public static string CharacterBasic_Hero_B4 = "Hero_B4";

		public static string CharacterBasic_Hero_B5 = "Hero_B5";

		public static string CharacterBasic_Hero_B6 = "Hero_B6";

		public static string CharacterBasic_Hero_B7 = "Hero_B7";

		/// <summary>
		/// Minion_B1 to Minion_B57 is the longest unbroken run in this section. With n = 57 the
		/// built key "Minion_B57" is the last one, and n = 58 matches no field.
		/// </summary>
		public static string CharacterBasic_Minion_B1 = "Minion_B1";

		public static string CharacterBasic_Minion_B2 = "Minion_B2";

		public static string CharacterBasic_Minion_B3 = "Minion_B3";

		public static string CharacterBasic_Minion_B4 = "Minion_B4";

		public static string CharacterBasic_Minion_B5 = "Minion_B5";

		public static string CharacterBasic_Minion_B6 = "Minion_B6";

		public static string CharacterBasic_Minion_B7 = "Minion_B7";

		public static string CharacterBasic_Minion_B8 = "Minion_B8";

		public static string CharacterBasic_Minion_B9 = "Minion_B9";

		public static string CharacterBasic_Minion_B10 = "Minion_B10";

		public static string CharacterBasic_Minion_B11 = "Minion_B11";

		public static string CharacterBasic_Minion_B12 = "Minion_B12";

		public static string CharacterBasic_Minion_B13 = "Minion_B13";

		public static string CharacterBasic_Minion_B14 = "Minion_B14";

		public static string CharacterBasic_Minion_B15 = "Minion_B15";

		public static string CharacterBasic_Minion_B16 = "Minion_B16";

		public static string CharacterBasic_Minion_B17 = "Minion_B17";

		public static string CharacterBasic_Minion_B18 = "Minion_B18";

		public static string CharacterBasic_Minion_B19 = "Minion_B19";

		public static string CharacterBasic_Minion_B20 = "Minion_B20";

		public static string CharacterBasic_Minion_B21 = "Minion_B21";

		public static string CharacterBasic_Minion_B22 = "Minion_B22";

		public static string CharacterBasic_Minion_B23 = "Minion_B23";

		public static string CharacterBasic_Minion_B24 = "Minion_B24";

		public static string CharacterBasic_Minion_B25 = "Minion_B25";

		public static string CharacterBasic_Minion_B26 = "Minion_B26";

		public static string CharacterBasic_Minion_B27 = "Minion_B27";

		public static string CharacterBasic_Minion_B28 = "Minion_B28";

		public static string CharacterBasic_Minion_B29 = "Minion_B29";

		public static string CharacterBasic_Minion_B30 = "Minion_B30";

		public static string CharacterBasic_Minion_B31 = "Minion_B31";

		public static string CharacterBasic_Minion_B32 = "Minion_B32";

		public static string CharacterBasic_Minion_B33 = "Minion_B33";

		public static string CharacterBasic_Minion_B34 = "Minion_B34";

		public static string CharacterBasic_Minion_B35 = "Minion_B35";

		public static string CharacterBasic_Minion_B36 = "Minion_B36";

		public static string CharacterBasic_Minion_B37 = "Minion_B37";

		public static string CharacterBasic_Minion_B38 = "Minion_B38";

		public static string CharacterBasic_Minion_B39 = "Minion_B39";

		public static string CharacterBasic_Minion_B40 = "Minion_B40";

		public static string CharacterBasic_Minion_B41 = "Minion_B41";

		public static string CharacterBasic_Minion_B42 = "Minion_B42";

		public static string CharacterBasic_Minion_B43 = "Minion_B43";

		public static string CharacterBasic_Minion_B44 = "Minion_B44";

		public static string CharacterBasic_Minion_B45 = "Minion_B45";

		public static string CharacterBasic_Minion_B46 = "Minion_B46";

		public static string CharacterBasic_Minion_B47 = "Minion_B47";

		public static string CharacterBasic_Minion_B48 = "Minion_B48";

		public static string CharacterBasic_Minion_B49 = "Minion_B49";

		public static string CharacterBasic_Minion_B50 = "Minion_B50";

		public static string CharacterBasic_Minion_B51 = "Minion_B51";

		public static string CharacterBasic_Minion_B52 = "Minion_B52";

		public static string CharacterBasic_Minion_B53 = "Minion_B53";

		public static string CharacterBasic_Minion_B54 = "Minion_B54";

		public static string CharacterBasic_Minion_B55 = "Minion_B55";

		public static string CharacterBasic_Minion_B56 = "Minion_B56";

		public static string CharacterBasic_Minion_B57 = "Minion_B57";

		/// <summary>
		/// Tower keys start here. Numbers 1 to 18 follow in order, and the run then resumes at 22.
		/// </summary>
		public static string CharacterBasic_Tower_B1 = "Tower_B1";

		public static string CharacterBasic_Tower_B2 = "Tower_B2";

		public static string CharacterBasic_Tower_B3 = "Tower_B3";

		public static string CharacterBasic_Tower_B4 = "Tower_B4";

		public static string CharacterBasic_Tower_B5 = "Tower_B5";

		public static string CharacterBasic_Tower_B6 = "Tower_B6";

		public static string CharacterBasic_Tower_B7 = "Tower_B7";

		public static string CharacterBasic_Tower_B8 = "Tower_B8";

		public static string CharacterBasic_Tower_B9 = "Tower_B9";

		public static string CharacterBasic_Tower_B10 = "Tower_B10";

		public static string CharacterBasic_Tower_B11 = "Tower_B11";

		public static string CharacterBasic_Tower_B12 = "Tower_B12";

		public static string CharacterBasic_Tower_B13 = "Tower_B13";

		public static string CharacterBasic_Tower_B14 = "Tower_B14";

		public static string CharacterBasic_Tower_B15 = "Tower_B15";

		public static string CharacterBasic_Tower_B16 = "Tower_B16";

		public static string CharacterBasic_Tower_B17 = "Tower_B17";

		public static string CharacterBasic_Tower_B18 = "Tower_B18";

		/// <summary>
		/// No Tower_B19, Tower_B20 or Tower_B21 field exists, so a key built from n = 20,
		/// "Tower_B20", equals none of the values in this class. The run continues from 22 to 30,
		/// giving the tower range 27 keys.
		/// </summary>
		public static string CharacterBasic_Tower_B22 = "Tower_B22";

		public static string CharacterBasic_Tower_B23 = "Tower_B23";

		public static string CharacterBasic_Tower_B24 = "Tower_B24";

		public static string CharacterBasic_Tower_B25 = "Tower_B25";

		public static string CharacterBasic_Tower_B26 = "Tower_B26";

		public static string CharacterBasic_Tower_B27 = "Tower_B27";

		public static string CharacterBasic_Tower_B28 = "Tower_B28";

		public static string CharacterBasic_Tower_B29 = "Tower_B29";

		public static string CharacterBasic_Tower_B30 = "Tower_B30";

		////CharacterGrowth
		public static string CharacterGrowth_Base_G1 = "Base_G1";

		/// <summary>
		/// CharacterGrowth mirrors CharacterBasic entry for entry: the same 93 numbers in the same
		/// order with "_G" in place of "_B", including the Tower gap at 19 to 21. The B/G pairing
		/// of names holds only while both sections gain or lose entries together.
		/// </summary>
		public static string CharacterGrowth_Base_G2 = "Base_G2";

		/// <summary>
		/// Hero growth keys run from 1 to 7, matching Hero_B1 to Hero_B7 number for number.
		/// </summary>
		public static string CharacterGrowth_Hero_G1 = "Hero_G1";

		public static string CharacterGrowth_Hero_G2 = "Hero_G2";

		public static string CharacterGrowth_Hero_G3 = "Hero_G3";

		public static string CharacterGrowth_Hero_G4 = "Hero_G4";

		public static string CharacterGrowth_Hero_G5 = "Hero_G5";

		public static string CharacterGrowth_Hero_G6 = "Hero_G6";

		public static string CharacterGrowth_Hero_G7 = "Hero_G7";

		/// <summary>
		/// Minion growth keys run unbroken from 1 to 57, the same span as the Minion_B run.
		/// </summary>
		public static string CharacterGrowth_Minion_G1 = "Minion_G1";

		public static string CharacterGrowth_Minion_G2 = "Minion_G2";

		public static string CharacterGrowth_Minion_G3 = "Minion_G3";

		public static string CharacterGrowth_Minion_G4 = "Minion_G4";

		public static string CharacterGrowth_Minion_G5 = "Minion_G5";

		public static string CharacterGrowth_Minion_G6 = "Minion_G6";

		public static string CharacterGrowth_Minion_G7 = "Minion_G7";

		public static string CharacterGrowth_Minion_G8 = "Minion_G8";

		public static string CharacterGrowth_Minion_G9 = "Minion_G9";

		public static string CharacterGrowth_Minion_G10 = "Minion_G10";

		public static string CharacterGrowth_Minion_G11 = "Minion_G11";

		public static string CharacterGrowth_Minion_G12 = "Minion_G12";

		public static string CharacterGrowth_Minion_G13 = "Minion_G13";

		public static string CharacterGrowth_Minion_G14 = "Minion_G14";

		public static string CharacterGrowth_Minion_G15 = "Minion_G15";

		public static string CharacterGrowth_Minion_G16 = "Minion_G16";

		public static string CharacterGrowth_Minion_G17 = "Minion_G17";

		public static string CharacterGrowth_Minion_G18 = "Minion_G18";

		public static string CharacterGrowth_Minion_G19 = "Minion_G19";

		public static string CharacterGrowth_Minion_G20 = "Minion_G20";

		public static string CharacterGrowth_Minion_G21 = "Minion_G21";

		public static string CharacterGrowth_Minion_G22 = "Minion_G22";

		public static string CharacterGrowth_Minion_G23 = "Minion_G23";

		public static string CharacterGrowth_Minion_G24 = "Minion_G24";

		public static string CharacterGrowth_Minion_G25 = "Minion_G25";

		public static string CharacterGrowth_Minion_G26 = "Minion_G26";

		public static string CharacterGrowth_Minion_G27 = "Minion_G27";

		public static string CharacterGrowth_Minion_G28 = "Minion_G28";

		public static string CharacterGrowth_Minion_G29 = "Minion_G29";

		public static string CharacterGrowth_Minion_G30 = "Minion_G30";

		public static string CharacterGrowth_Minion_G31 = "Minion_G31";

		public static string CharacterGrowth_Minion_G32 = "Minion_G32";

		public static string CharacterGrowth_Minion_G33 = "Minion_G33";

		public static string CharacterGrowth_Minion_G34 = "Minion_G34";

		public static string CharacterGrowth_Minion_G35 = "Minion_G35";

		public static string CharacterGrowth_Minion_G36 = "Minion_G36";

		public static string CharacterGrowth_Minion_G37 = "Minion_G37";

		public static string CharacterGrowth_Minion_G38 = "Minion_G38";

		public static string CharacterGrowth_Minion_G39 = "Minion_G39";

		public static string CharacterGrowth_Minion_G40 = "Minion_G40";

		public static string CharacterGrowth_Minion_G41 = "Minion_G41";

		public static string CharacterGrowth_Minion_G42 = "Minion_G42";

		public static string CharacterGrowth_Minion_G43 = "Minion_G43";

		public static string CharacterGrowth_Minion_G44 = "Minion_G44";

		public static string CharacterGrowth_Minion_G45 = "Minion_G45";

		public static string CharacterGrowth_Minion_G46 = "Minion_G46";

		public static string CharacterGrowth_Minion_G47 = "Minion_G47";

		public static string CharacterGrowth_Minion_G48 = "Minion_G48";

		public static string CharacterGrowth_Minion_G49 = "Minion_G49";

		public static string CharacterGrowth_Minion_G50 = "Minion_G50";

		public static string CharacterGrowth_Minion_G51 = "Minion_G51";

		public static string CharacterGrowth_Minion_G52 = "Minion_G52";

		public static string CharacterGrowth_Minion_G53 = "Minion_G53";

		public static string CharacterGrowth_Minion_G54 = "Minion_G54";

		public static string CharacterGrowth_Minion_G55 = "Minion_G55";

		public static string CharacterGrowth_Minion_G56 = "Minion_G56";

		public static string CharacterGrowth_Minion_G57 = "Minion_G57";

		/// <summary>
		/// Tower growth keys start here, 1 to 18 and then 22 to 30, exactly as in the basic
		/// section.
		/// </summary>
		public static string CharacterGrowth_Tower_G1 = "Tower_G1";

		public static string CharacterGrowth_Tower_G2 = "Tower_G2";

		public static string CharacterGrowth_Tower_G3 = "Tower_G3";

		public static string CharacterGrowth_Tower_G4 = "Tower_G4";

		public static string CharacterGrowth_Tower_G5 = "Tower_G5";

		public static string CharacterGrowth_Tower_G6 = "Tower_G6";

		public static string CharacterGrowth_Tower_G7 = "Tower_G7";

		public static string CharacterGrowth_Tower_G8 = "Tower_G8";

		public static string CharacterGrowth_Tower_G9 = "Tower_G9";

		public static string CharacterGrowth_Tower_G10 = "Tower_G10";

		public static string CharacterGrowth_Tower_G11 = "Tower_G11";

		public static string CharacterGrowth_Tower_G12 = "Tower_G12";

		public static string CharacterGrowth_Tower_G13 = "Tower_G13";

		public static string CharacterGrowth_Tower_G14 = "Tower_G14";

		public static string CharacterGrowth_Tower_G15 = "Tower_G15";

		public static string CharacterGrowth_Tower_G16 = "Tower_G16";

		public static string CharacterGrowth_Tower_G17 = "Tower_G17";

		public static string CharacterGrowth_Tower_G18 = "Tower_G18";

		/// <summary>
		/// As in CharacterBasic, Tower_G19 to Tower_G21 are not declared, so "Tower_G" plus 19, 20
		/// or 21 finds no field, and Tower_G22 follows Tower_G18 directly.
		/// </summary>
		public static string CharacterGrowth_Tower_G22 = "Tower_G22";

		public static string CharacterGrowth_Tower_G23 = "Tower_G23";

		public static string CharacterGrowth_Tower_G24 = "Tower_G24";

		public static string CharacterGrowth_Tower_G25 = "Tower_G25";

		public static string CharacterGrowth_Tower_G26 = "Tower_G26";

		public static string CharacterGrowth_Tower_G27 = "Tower_G27";

		public static string CharacterGrowth_Tower_G28 = "Tower_G28";

		public static string CharacterGrowth_Tower_G29 = "Tower_G29";

		public static string CharacterGrowth_Tower_G30 = "Tower_G30";

		////ChampWave
		public static string ChampWave_BOSS_STAGE1 = "BOSS_STAGE1";

		/// <summary>
		/// ChampWave holds 30 keys, BOSS_STAGE1 to BOSS_STAGE30, in capitals with no underscore
		/// before the number. A built key is therefore "BOSS_STAGE" + n, for example "BOSS_STAGE7";
		/// "BOSS_STAGE_7" or "Boss_Stage7" would not match under the case-sensitive comparison of
		/// ==.
		/// </summary>
		public static string ChampWave_BOSS_STAGE2 = "BOSS_STAGE2";

		public static string ChampWave_BOSS_STAGE3 = "BOSS_STAGE3";

		public static string ChampWave_BOSS_STAGE4 = "BOSS_STAGE4";

		public static string ChampWave_BOSS_STAGE5 = "BOSS_STAGE5";

		public static string ChampWave_BOSS_STAGE6 = "BOSS_STAGE6";

		public static string ChampWave_BOSS_STAGE7 = "BOSS_STAGE7";

		public static string ChampWave_BOSS_STAGE8 = "BOSS_STAGE8";

		public static string ChampWave_BOSS_STAGE9 = "BOSS_STAGE9";

		public static string ChampWave_BOSS_STAGE10 = "BOSS_STAGE10";

		public static string ChampWave_BOSS_STAGE11 = "BOSS_STAGE11";

		public static string ChampWave_BOSS_STAGE12 = "BOSS_STAGE12";

		public static string ChampWave_BOSS_STAGE13 = "BOSS_STAGE13";

		public static string ChampWave_BOSS_STAGE14 = "BOSS_STAGE14";

		public static string ChampWave_BOSS_STAGE15 = "BOSS_STAGE15";

		public static string ChampWave_BOSS_STAGE16 = "BOSS_STAGE16";

		public static string ChampWave_BOSS_STAGE17 = "BOSS_STAGE17";

		public static string ChampWave_BOSS_STAGE18 = "BOSS_STAGE18";

		public static string ChampWave_BOSS_STAGE19 = "BOSS_STAGE19";

		public static string ChampWave_BOSS_STAGE20 = "BOSS_STAGE20";

		public static string ChampWave_BOSS_STAGE21 = "BOSS_STAGE21";

		public static string ChampWave_BOSS_STAGE22 = "BOSS_STAGE22";

		public static string ChampWave_BOSS_STAGE23 = "BOSS_STAGE23";

		public static string ChampWave_BOSS_STAGE24 = "BOSS_STAGE24";

		public static string ChampWave_BOSS_STAGE25 = "BOSS_STAGE25";

		public static string ChampWave_BOSS_STAGE26 = "BOSS_STAGE26";

		public static string ChampWave_BOSS_STAGE27 = "BOSS_STAGE27";

		public static string ChampWave_BOSS_STAGE28 = "BOSS_STAGE28";

		public static string ChampWave_BOSS_STAGE29 = "BOSS_STAGE29";

		public static string ChampWave_BOSS_STAGE30 = "BOSS_STAGE30";

		////AutoWave
		public static string AutoWave_AWD_1 = "AWD_1";

		/// <summary>
		/// AutoWave runs from AWD_1 to AWD_48 with no gaps, 48 keys. The numbers carry no leading
		/// zeros, so n = 5 gives "AWD_5", not "AWD_05".
		/// </summary>
		public static string AutoWave_AWD_2 = "AWD_2";

		public static string AutoWave_AWD_3 = "AWD_3";

		public static string AutoWave_AWD_4 = "AWD_4";

		public static string AutoWave_AWD_5 = "AWD_5";

		public static string AutoWave_AWD_6 = "AWD_6";

		public static string AutoWave_AWD_7 = "AWD_7";

		public static string AutoWave_AWD_8 = "AWD_8";

		public static string AutoWave_AWD_9 = "AWD_9";

		public static string AutoWave_AWD_10 = "AWD_10";

		public static string AutoWave_AWD_11 = "AWD_11";

		public static string AutoWave_AWD_12 = "AWD_12";

		public static string AutoWave_AWD_13 = "AWD_13";

		public static string AutoWave_AWD_14 = "AWD_14";

		public static string AutoWave_AWD_15 = "AWD_15";

		public static string AutoWave_AWD_16 = "AWD_16";

		public static string AutoWave_AWD_17 = "AWD_17";

		public static string AutoWave_AWD_18 = "AWD_18";

		public static string AutoWave_AWD_19 = "AWD_19";

		public static string AutoWave_AWD_20 = "AWD_20";

		public static string AutoWave_AWD_21 = "AWD_21";

		public static string AutoWave_AWD_22 = "AWD_22";

		public static string AutoWave_AWD_23 = "AWD_23";

		public static string AutoWave_AWD_24 = "AWD_24";

		public static string AutoWave_AWD_25 = "AWD_25";

		public static string AutoWave_AWD_26 = "AWD_26";

		public static string AutoWave_AWD_27 = "AWD_27";

		public static string AutoWave_AWD_28 = "AWD_28";

		public static string AutoWave_AWD_29 = "AWD_29";

		public static string AutoWave_AWD_30 = "AWD_30";

		public static string AutoWave_AWD_31 = "AWD_31";

		public static string AutoWave_AWD_32 = "AWD_32";

		public static string AutoWave_AWD_33 = "AWD_33";

		public static string AutoWave_AWD_34 = "AWD_34";

		public static string AutoWave_AWD_35 = "AWD_35";

		public static string AutoWave_AWD_36 = "AWD_36";

		public static string AutoWave_AWD_37 = "AWD_37";

		public static string AutoWave_AWD_38 = "AWD_38";

		public static string AutoWave_AWD_39 = "AWD_39";

		public static string AutoWave_AWD_40 = "AWD_40";

		public static string AutoWave_AWD_41 = "AWD_41";

		public static string AutoWave_AWD_42 = "AWD_42";

		public static string AutoWave_AWD_43 = "AWD_43";

		public static string AutoWave_AWD_44 = "AWD_44";

		public static string AutoWave_AWD_45 = "AWD_45";

		public static string AutoWave_AWD_46 = "AWD_46";

		public static string AutoWave_AWD_47 = "AWD_47";

		public static string AutoWave_AWD_48 = "AWD_48";

		////WavePattern
		public static string WavePattern_Pattern_1 = "Pattern_1";

		/// <summary>
		/// WavePattern holds eight keys, Pattern_1 to Pattern_8, unbroken.
		/// </summary>
		public static string WavePattern_Pattern_2 = "Pattern_2";

		public static string WavePattern_Pattern_3 = "Pattern_3";

		public static string WavePattern_Pattern_4 = "Pattern_4";

		public static string WavePattern_Pattern_5 = "Pattern_5";

		public static string WavePattern_Pattern_6 = "Pattern_6";

		public static string WavePattern_Pattern_7 = "Pattern_7";

		public static string WavePattern_Pattern_8 = "Pattern_8";

		////Layer
		public static string Layer_L_1 = "L_1";

		/// <summary>
		/// Layer holds 31 keys, L_1 to L_31. The field name puts the section word in front as
		/// Layer_L_n, and the value keeps only "L_" and the number.
		/// </summary>
		public static string Layer_L_2 = "L_2";

		public static string Layer_L_3 = "L_3";

		public static string Layer_L_4 = "L_4";

		public static string Layer_L_5 = "L_5";

		public static string Layer_L_6 = "L_6";

		public static string Layer_L_7 = "L_7";

		public static string Layer_L_8 = "L_8";

		public static string Layer_L_9 = "L_9";

		public static string Layer_L_10 = "L_10";

		public static string Layer_L_11 = "L_11";

		public static string Layer_L_12 = "L_12";

		public static string Layer_L_13 = "L_13";

		public static string Layer_L_14 = "L_14";

		public static string Layer_L_15 = "L_15";

		public static string Layer_L_16 = "L_16";

		public static string Layer_L_17 = "L_17";

		public static string Layer_L_18 = "L_18";

		public static string Layer_L_19 = "L_19";

		public static string Layer_L_20 = "L_20";

		public static string Layer_L_21 = "L_21";

		public static string Layer_L_22 = "L_22";

		public static string Layer_L_23 = "L_23";

		public static string Layer_L_24 = "L_24";

		public static string Layer_L_25 = "L_25";

		public static string Layer_L_26 = "L_26";

		public static string Layer_L_27 = "L_27";

		public static string Layer_L_28 = "L_28";

		public static string Layer_L_29 = "L_29";

		public static string Layer_L_30 = "L_30";

		public static string Layer_L_31 = "L_31";

		////BonusWP
		public static string BonusWP_WP_1 = "WP_1";

		/// <summary>
		/// BonusWP has four keys, WP_1 to WP_4.
		/// </summary>
		public static string BonusWP_WP_2 = "WP_2";

		public static string BonusWP_WP_3 = "WP_3";

		public static string BonusWP_WP_4 = "WP_4";

		////Upgrade
		public static string Upgrade_Upgrade_1 = "Upgrade_1";

		/// <summary>
		/// Upgrade repeats its section name inside the key, so the field is Upgrade_Upgrade_n and
		/// the value "Upgrade_n". The run goes from 1 to 42 with no gaps.
		/// </summary>
		public static string Upgrade_Upgrade_2 = "Upgrade_2";

		public static string Upgrade_Upgrade_3 = "Upgrade_3";

		public static string Upgrade_Upgrade_4 = "Upgrade_4";

		public static string Upgrade_Upgrade_5 = "Upgrade_5";

		public static string Upgrade_Upgrade_6 = "Upgrade_6";

		public static string Upgrade_Upgrade_7 = "Upgrade_7";

		public static string Upgrade_Upgrade_8 = "Upgrade_8";

		public static string Upgrade_Upgrade_9 = "Upgrade_9";

		public static string Upgrade_Upgrade_10 = "Upgrade_10";

		public static string Upgrade_Upgrade_11 = "Upgrade_11";

		public static string Upgrade_Upgrade_12 = "Upgrade_12";

		public static string Upgrade_Upgrade_13 = "Upgrade_13";

		public static string Upgrade_Upgrade_14 = "Upgrade_14";

		public static string Upgrade_Upgrade_15 = "Upgrade_15";

		public static string Upgrade_Upgrade_16 = "Upgrade_16";

		public static string Upgrade_Upgrade_17 = "Upgrade_17";

		public static string Upgrade_Upgrade_18 = "Upgrade_18";

		public static string Upgrade_Upgrade_19 = "Upgrade_19";

		public static string Upgrade_Upgrade_20 = "Upgrade_20";

		public static string Upgrade_Upgrade_21 = "Upgrade_21";

		public static string Upgrade_Upgrade_22 = "Upgrade_22";

		public static string Upgrade_Upgrade_23 = "Upgrade_23";

		public static string Upgrade_Upgrade_24 = "Upgrade_24";

		public static string Upgrade_Upgrade_25 = "Upgrade_25";

		public static string Upgrade_Upgrade_26 = "Upgrade_26";

		public static string Upgrade_Upgrade_27 = "Upgrade_27";

		public static string Upgrade_Upgrade_28 = "Upgrade_28";

		public static string Upgrade_Upgrade_29 = "Upgrade_29";

		public static string Upgrade_Upgrade_30 = "Upgrade_30";

		public static string Upgrade_Upgrade_31 = "Upgrade_31";

		public static string Upgrade_Upgrade_32 = "Upgrade_32";

		public static string Upgrade_Upgrade_33 = "Upgrade_33";

		public static string Upgrade_Upgrade_34 = "Upgrade_34";

		public static string Upgrade_Upgrade_35 = "Upgrade_35";

		public static string Upgrade_Upgrade_36 = "Upgrade_36";

		public static string Upgrade_Upgrade_37 = "Upgrade_37";

		public static string Upgrade_Upgrade_38 = "Upgrade_38";

		public static string Upgrade_Upgrade_39 = "Upgrade_39";

		public static string Upgrade_Upgrade_40 = "Upgrade_40";

		public static string Upgrade_Upgrade_41 = "Upgrade_41";

		public static string Upgrade_Upgrade_42 = "Upgrade_42";

		////Reward
		public static string Reward_Reward_1 = "Reward_1";

		////TowerGatcha
		public static string TowerGatcha_TowerGatcha_1 = "TowerGatcha_1";

		/// <summary>
		/// Reward just above has a single key, Reward_1. TowerGatcha holds 27 keys, TowerGatcha_1
		/// to TowerGatcha_27, again repeating the section word inside the value.
		/// </summary>
		public static string TowerGatcha_TowerGatcha_2 = "TowerGatcha_2";

		public static string TowerGatcha_TowerGatcha_3 = "TowerGatcha_3";

		public static string TowerGatcha_TowerGatcha_4 = "TowerGatcha_4";

		public static string TowerGatcha_TowerGatcha_5 = "TowerGatcha_5";

		public static string TowerGatcha_TowerGatcha_6 = "TowerGatcha_6";

		public static string TowerGatcha_TowerGatcha_7 = "TowerGatcha_7";

		public static string TowerGatcha_TowerGatcha_8 = "TowerGatcha_8";

		public static string TowerGatcha_TowerGatcha_9 = "TowerGatcha_9";

		public static string TowerGatcha_TowerGatcha_10 = "TowerGatcha_10";

		public static string TowerGatcha_TowerGatcha_11 = "TowerGatcha_11";

		public static string TowerGatcha_TowerGatcha_12 = "TowerGatcha_12";

		public static string TowerGatcha_TowerGatcha_13 = "TowerGatcha_13";

		public static string TowerGatcha_TowerGatcha_14 = "TowerGatcha_14";

		public static string TowerGatcha_TowerGatcha_15 = "TowerGatcha_15";

		public static string TowerGatcha_TowerGatcha_16 = "TowerGatcha_16";

		public static string TowerGatcha_TowerGatcha_17 = "TowerGatcha_17";

		public static string TowerGatcha_TowerGatcha_18 = "TowerGatcha_18";

		public static string TowerGatcha_TowerGatcha_19 = "TowerGatcha_19";

		public static string TowerGatcha_TowerGatcha_20 = "TowerGatcha_20";

		public static string TowerGatcha_TowerGatcha_21 = "TowerGatcha_21";

		public static string TowerGatcha_TowerGatcha_22 = "TowerGatcha_22";

		public static string TowerGatcha_TowerGatcha_23 = "TowerGatcha_23";

		public static string TowerGatcha_TowerGatcha_24 = "TowerGatcha_24";

		public static string TowerGatcha_TowerGatcha_25 = "TowerGatcha_25";

		public static string TowerGatcha_TowerGatcha_26 = "TowerGatcha_26";

		public static string TowerGatcha_TowerGatcha_27 = "TowerGatcha_27";

		////Shop
		public static string Shop_Goods_2 = "Goods_2";

		/// <summary>
		/// Shop has 25 keys whose numbers skip. Present are Goods_2 to 4, 6 to 8, 10 and 11, 13 and
		/// 14, and 17 to 31. There is no Goods_1, Goods_5, Goods_9, Goods_12, Goods_15 or Goods_16,
		/// so stepping n up from 1 and building "Goods_" + n produces a key with no field at n = 1,
		/// before reaching any declared key.
		/// </summary>
		public static string Shop_Goods_3 = "Goods_3";

		public static string Shop_Goods_4 = "Goods_4";

		/// <summary>
		/// The declared order still rises with the number; only the skipped numbers are absent, so
		/// Goods_6 comes straight after Goods_4.
		/// </summary>
		public static string Shop_Goods_6 = "Goods_6";

		public static string Shop_Goods_7 = "Goods_7";

		public static string Shop_Goods_8 = "Goods_8";

		public static string Shop_Goods_10 = "Goods_10";

		public static string Shop_Goods_11 = "Goods_11";

		public static string Shop_Goods_13 = "Goods_13";

		public static string Shop_Goods_14 = "Goods_14";

		public static string Shop_Goods_17 = "Goods_17";

		public static string Shop_Goods_18 = "Goods_18";

		public static string Shop_Goods_19 = "Goods_19";

		public static string Shop_Goods_20 = "Goods_20";

		public static string Shop_Goods_21 = "Goods_21";

		public static string Shop_Goods_22 = "Goods_22";

		public static string Shop_Goods_23 = "Goods_23";

		public static string Shop_Goods_24 = "Goods_24";

		public static string Shop_Goods_25 = "Goods_25";

		public static string Shop_Goods_26 = "Goods_26";

		public static string Shop_Goods_27 = "Goods_27";

		public static string Shop_Goods_28 = "Goods_28";

		public static string Shop_Goods_29 = "Goods_29";

		public static string Shop_Goods_30 = "Goods_30";

		public static string Shop_Goods_31 = "Goods_31";

		////Bldg
		public static string Bldg_bldg_townhall = "bldg_townhall";

		/// <summary>
		/// Bldg holds 40 keys that are lower-case, unlike most sections. Each building has a bare
		/// key, and most have numbered variants with a two-digit, zero-padded suffix: workerhut_01
		/// to _03, barrack_01 to _07, manatree_01 to _03, guild_01 to _07, forge_01 to _07 and
		/// lab_01 to _05. Townhall and storage have only the bare key. A built key therefore needs
		/// the padding: n = 3 gives "bldg_forge_03", and "bldg_forge_3" matches nothing.
		/// </summary>
		public static string Bldg_bldg_workerhut = "bldg_workerhut";

		public static string Bldg_bldg_workerhut_01 = "bldg_workerhut_01";

		public static string Bldg_bldg_workerhut_02 = "bldg_workerhut_02";

		public static string Bldg_bldg_workerhut_03 = "bldg_workerhut_03";

		public static string Bldg_bldg_storage = "bldg_storage";

		public static string Bldg_bldg_barrack = "bldg_barrack";

		public static string Bldg_bldg_barrack_01 = "bldg_barrack_01";

		public static string Bldg_bldg_barrack_02 = "bldg_barrack_02";

		public static string Bldg_bldg_barrack_03 = "bldg_barrack_03";

		public static string Bldg_bldg_barrack_04 = "bldg_barrack_04";

		public static string Bldg_bldg_barrack_05 = "bldg_barrack_05";

		public static string Bldg_bldg_barrack_06 = "bldg_barrack_06";

		public static string Bldg_bldg_barrack_07 = "bldg_barrack_07";

		public static string Bldg_bldg_manatree = "bldg_manatree";

		public static string Bldg_bldg_manatree_01 = "bldg_manatree_01";

		public static string Bldg_bldg_manatree_02 = "bldg_manatree_02";

		public static string Bldg_bldg_manatree_03 = "bldg_manatree_03";

		public static string Bldg_bldg_guild = "bldg_guild";

		public static string Bldg_bldg_guild_01 = "bldg_guild_01";

		public static string Bldg_bldg_guild_02 = "bldg_guild_02";

		public static string Bldg_bldg_guild_03 = "bldg_guild_03";

		public static string Bldg_bldg_guild_04 = "bldg_guild_04";

		public static string Bldg_bldg_guild_05 = "bldg_guild_05";

		public static string Bldg_bldg_guild_06 = "bldg_guild_06";

		public static string Bldg_bldg_guild_07 = "bldg_guild_07";

		public static string Bldg_bldg_forge = "bldg_forge";

		public static string Bldg_bldg_forge_01 = "bldg_forge_01";

		public static string Bldg_bldg_forge_02 = "bldg_forge_02";

		public static string Bldg_bldg_forge_03 = "bldg_forge_03";

		public static string Bldg_bldg_forge_04 = "bldg_forge_04";

		public static string Bldg_bldg_forge_05 = "bldg_forge_05";

		public static string Bldg_bldg_forge_06 = "bldg_forge_06";

		public static string Bldg_bldg_forge_07 = "bldg_forge_07";

		public static string Bldg_bldg_lab = "bldg_lab";

		public static string Bldg_bldg_lab_01 = "bldg_lab_01";

		/// <summary>
		/// bldg_lab_05 is declared before bldg_lab_02. The order of declaration has no effect on
		/// any value, and the lab variants still cover 01 to 05 once each.
		/// </summary>
		public static string Bldg_bldg_lab_05 = "bldg_lab_05";

		public static string Bldg_bldg_lab_02 = "bldg_lab_02";

		public static string Bldg_bldg_lab_03 = "bldg_lab_03";

		public static string Bldg_bldg_lab_04 = "bldg_lab_04";

		////Skill
		public static string Skill_SKILL_1 = "SKILL_1";

		/// <summary>
		/// Skill holds seven keys, SKILL_1 to SKILL_7, in capitals.
		/// </summary>
		public static string Skill_SKILL_2 = "SKILL_2";

		public static string Skill_SKILL_3 = "SKILL_3";

		public static string Skill_SKILL_4 = "SKILL_4";

		public static string Skill_SKILL_5 = "SKILL_5";

		public static string Skill_SKILL_6 = "SKILL_6";

		public static string Skill_SKILL_7 = "SKILL_7";

		////Talents
		public static string Talents_TALENTS_1 = "TALENTS_1";

		/// <summary>
		/// Talents holds 20 keys, TALENTS_1 to TALENTS_20, with each number appearing once.
		/// </summary>
		public static string Talents_TALENTS_2 = "TALENTS_2";

		public static string Talents_TALENTS_3 = "TALENTS_3";

		public static string Talents_TALENTS_4 = "TALENTS_4";

		public static string Talents_TALENTS_5 = "TALENTS_5";

		public static string Talents_TALENTS_6 = "TALENTS_6";

		public static string Talents_TALENTS_7 = "TALENTS_7";

		public static string Talents_TALENTS_8 = "TALENTS_8";

		/// <summary>
		/// TALENTS_11 sits between TALENTS_8 and TALENTS_9 in the text, but a static literal
		/// field's value does not depend on its position. TALENTS_12 follows TALENTS_10 further
		/// down.
		/// </summary>
		public static string Talents_TALENTS_11 = "TALENTS_11";

		public static string Talents_TALENTS_9 = "TALENTS_9";

		public static string Talents_TALENTS_10 = "TALENTS_10";

		public static string Talents_TALENTS_12 = "TALENTS_12";

		public static string Talents_TALENTS_13 = "TALENTS_13";

		public static string Talents_TALENTS_14 = "TALENTS_14";

		public static string Talents_TALENTS_15 = "TALENTS_15";

		public static string Talents_TALENTS_16 = "TALENTS_16";

		public static string Talents_TALENTS_17 = "TALENTS_17";

		public static string Talents_TALENTS_18 = "TALENTS_18";

		public static string Talents_TALENTS_19 = "TALENTS_19";

		public static string Talents_TALENTS_20 = "TALENTS_20";

		////TalentsExp
		public static string TalentsExp_TalExp_1 = "TalExp_1";

		/// <summary>
		/// TalentsExp holds 50 keys, TalExp_1 to TalExp_50, unbroken. The value keeps the short
		/// "TalExp" form, while the field name carries the full section name.
		/// </summary>
		public static string TalentsExp_TalExp_2 = "TalExp_2";

		public static string TalentsExp_TalExp_3 = "TalExp_3";

		public static string TalentsExp_TalExp_4 = "TalExp_4";

		public static string TalentsExp_TalExp_5 = "TalExp_5";

		public static string TalentsExp_TalExp_6 = "TalExp_6";

		public static string TalentsExp_TalExp_7 = "TalExp_7";

		public static string TalentsExp_TalExp_8 = "TalExp_8";

		public static string TalentsExp_TalExp_9 = "TalExp_9";

		public static string TalentsExp_TalExp_10 = "TalExp_10";

		public static string TalentsExp_TalExp_11 = "TalExp_11";

		public static string TalentsExp_TalExp_12 = "TalExp_12";

		public static string TalentsExp_TalExp_13 = "TalExp_13";

		public static string TalentsExp_TalExp_14 = "TalExp_14";

		public static string TalentsExp_TalExp_15 = "TalExp_15";

		public static string TalentsExp_TalExp_16 = "TalExp_16";

		public static string TalentsExp_TalExp_17 = "TalExp_17";

		public static string TalentsExp_TalExp_18 = "TalExp_18";

		public static string TalentsExp_TalExp_19 = "TalExp_19";

		public static string TalentsExp_TalExp_20 = "TalExp_20";

		public static string TalentsExp_TalExp_21 = "TalExp_21";

		public static string TalentsExp_TalExp_22 = "TalExp_22";

		public static string TalentsExp_TalExp_23 = "TalExp_23";

		public static string TalentsExp_TalExp_24 = "TalExp_24";

		public static string TalentsExp_TalExp_25 = "TalExp_25";

		public static string TalentsExp_TalExp_26 = "TalExp_26";

		public static string TalentsExp_TalExp_27 = "TalExp_27";

		public static string TalentsExp_TalExp_28 = "TalExp_28";

		public static string TalentsExp_TalExp_29 = "TalExp_29";

		public static string TalentsExp_TalExp_30 = "TalExp_30";

		public static string TalentsExp_TalExp_31 = "TalExp_31";

		public static string TalentsExp_TalExp_32 = "TalExp_32";

		public static string TalentsExp_TalExp_33 = "TalExp_33";

		public static string TalentsExp_TalExp_34 = "TalExp_34";

		public static string TalentsExp_TalExp_35 = "TalExp_35";

		public static string TalentsExp_TalExp_36 = "TalExp_36";

		public static string TalentsExp_TalExp_37 = "TalExp_37";

		public static string TalentsExp_TalExp_38 = "TalExp_38";

		public static string TalentsExp_TalExp_39 = "TalExp_39";

		public static string TalentsExp_TalExp_40 = "TalExp_40";

		public static string TalentsExp_TalExp_41 = "TalExp_41";

		public static string TalentsExp_TalExp_42 = "TalExp_42";

		public static string TalentsExp_TalExp_43 = "TalExp_43";

		public static string TalentsExp_TalExp_44 = "TalExp_44";

		public static string TalentsExp_TalExp_45 = "TalExp_45";

		public static string TalentsExp_TalExp_46 = "TalExp_46";

		public static string TalentsExp_TalExp_47 = "TalExp_47";

		public static string TalentsExp_TalExp_48 = "TalExp_48";

		public static string TalentsExp_TalExp_49 = "TalExp_49";

		public static string TalentsExp_TalExp_50 = "TalExp_50";

		////StringTable
		public static string StringTable_Lang_1 = "Lang_1";

		/// <summary>
		/// StringTable is the largest section, with 665 keys. It runs from Lang_1 to Lang_663 plus
		/// out-of-pattern numbers. Lang_401 is declared early, after Lang_40. Lang_3712 to
		/// Lang_3717 stand after Lang_371. No field exists for 372, 373, 374 or 375. Building
		/// "Lang_" + n therefore finds a field for n in 1..371 and 376..663, but not for 372..375.
		/// </summary>
		public static string StringTable_Lang_2 = "Lang_2";

		public static string StringTable_Lang_3 = "Lang_3";

		public static string StringTable_Lang_4 = "Lang_4";

		public static string StringTable_Lang_5 = "Lang_5";

		public static string StringTable_Lang_6 = "Lang_6";

		public static string StringTable_Lang_7 = "Lang_7";

		public static string StringTable_Lang_8 = "Lang_8";

		public static string StringTable_Lang_9 = "Lang_9";

		public static string StringTable_Lang_10 = "Lang_10";

		public static string StringTable_Lang_11 = "Lang_11";

		public static string StringTable_Lang_12 = "Lang_12";

		public static string StringTable_Lang_13 = "Lang_13";

		public static string StringTable_Lang_14 = "Lang_14";

		public static string StringTable_Lang_15 = "Lang_15";

		public static string StringTable_Lang_16 = "Lang_16";

		public static string StringTable_Lang_17 = "Lang_17";

		public static string StringTable_Lang_18 = "Lang_18";

		public static string StringTable_Lang_19 = "Lang_19";

		public static string StringTable_Lang_20 = "Lang_20";

		public static string StringTable_Lang_21 = "Lang_21";

		public static string StringTable_Lang_22 = "Lang_22";

		public static string StringTable_Lang_23 = "Lang_23";

		public static string StringTable_Lang_24 = "Lang_24";

		public static string StringTable_Lang_25 = "Lang_25";

		public static string StringTable_Lang_26 = "Lang_26";

		public static string StringTable_Lang_27 = "Lang_27";

		public static string StringTable_Lang_28 = "Lang_28";

		public static string StringTable_Lang_29 = "Lang_29";

		public static string StringTable_Lang_30 = "Lang_30";

		public static string StringTable_Lang_31 = "Lang_31";

		public static string StringTable_Lang_32 = "Lang_32";

		public static string StringTable_Lang_33 = "Lang_33";

		public static string StringTable_Lang_34 = "Lang_34";

		public static string StringTable_Lang_35 = "Lang_35";

		public static string StringTable_Lang_36 = "Lang_36";

		public static string StringTable_Lang_37 = "Lang_37";

		public static string StringTable_Lang_38 = "Lang_38";

		public static string StringTable_Lang_39 = "Lang_39";

		public static string StringTable_Lang_40 = "Lang_40";

		/// <summary>
		/// Lang_401 is declared here, between Lang_40 and Lang_41, and is not declared again near
		/// Lang_400 and Lang_402. Its value is the same wherever the declaration sits.
		/// </summary>
		public static string StringTable_Lang_401 = "Lang_401";

		public static string StringTable_Lang_41 = "Lang_41";

		public static string StringTable_Lang_42 = "Lang_42";

		public static string StringTable_Lang_43 = "Lang_43";

		public static string StringTable_Lang_44 = "Lang_44";

		public static string StringTable_Lang_45 = "Lang_45";

		public static string StringTable_Lang_46 = "Lang_46";

		public static string StringTable_Lang_47 = "Lang_47";

		public static string StringTable_Lang_48 = "Lang_48";

		public static string StringTable_Lang_49 = "Lang_49";

		public static string StringTable_Lang_50 = "Lang_50";

		public static string StringTable_Lang_51 = "Lang_51";

		public static string StringTable_Lang_52 = "Lang_52";

		public static string StringTable_Lang_53 = "Lang_53";

		public static string StringTable_Lang_54 = "Lang_54";

		public static string StringTable_Lang_55 = "Lang_55";

		public static string StringTable_Lang_56 = "Lang_56";

		public static string StringTable_Lang_57 = "Lang_57";

		public static string StringTable_Lang_58 = "Lang_58";

		public static string StringTable_Lang_59 = "Lang_59";

		public static string StringTable_Lang_60 = "Lang_60";

		public static string StringTable_Lang_61 = "Lang_61";

		public static string StringTable_Lang_62 = "Lang_62";

		public static string StringTable_Lang_63 = "Lang_63";

		public static string StringTable_Lang_64 = "Lang_64";

		public static string StringTable_Lang_65 = "Lang_65";

		public static string StringTable_Lang_66 = "Lang_66";

		public static string StringTable_Lang_67 = "Lang_67";

		public static string StringTable_Lang_68 = "Lang_68";

		public static string StringTable_Lang_69 = "Lang_69";

		public static string StringTable_Lang_70 = "Lang_70";

		public static string StringTable_Lang_71 = "Lang_71";

		public static string StringTable_Lang_72 = "Lang_72";

		public static string StringTable_Lang_73 = "Lang_73";

		public static string StringTable_Lang_74 = "Lang_74";

		public static string StringTable_Lang_75 = "Lang_75";

		public static string StringTable_Lang_76 = "Lang_76";

		public static string StringTable_Lang_77 = "Lang_77";

		public static string StringTable_Lang_78 = "Lang_78";

		public static string StringTable_Lang_79 = "Lang_79";

		public static string StringTable_Lang_80 = "Lang_80";

		public static string StringTable_Lang_81 = "Lang_81";

		public static string StringTable_Lang_82 = "Lang_82";

		public static string StringTable_Lang_83 = "Lang_83";

		public static string StringTable_Lang_84 = "Lang_84";

		public static string StringTable_Lang_85 = "Lang_85";

		public static string StringTable_Lang_86 = "Lang_86";

		public static string StringTable_Lang_87 = "Lang_87";

		public static string StringTable_Lang_88 = "Lang_88";

		public static string StringTable_Lang_89 = "Lang_89";

		public static string StringTable_Lang_90 = "Lang_90";

		public static string StringTable_Lang_91 = "Lang_91";

		public static string StringTable_Lang_92 = "Lang_92";

		public static string StringTable_Lang_93 = "Lang_93";

		public static string StringTable_Lang_94 = "Lang_94";

		public static string StringTable_Lang_95 = "Lang_95";

		public static string StringTable_Lang_96 = "Lang_96";

		public static string StringTable_Lang_97 = "Lang_97";

		public static string StringTable_Lang_98 = "Lang_98";

		public static string StringTable_Lang_99 = "Lang_99";

		/// <summary>
		/// Numbers reach three digits from here. If these keys are ever sorted as strings, ordinal
		/// order differs from numeric order: "Lang_100" comes before "Lang_11", because '0' is less
		/// than '1' at the seventh character.
		/// </summary>
		public static string StringTable_Lang_100 = "Lang_100";

		public static string StringTable_Lang_101 = "Lang_101";

		public static string StringTable_Lang_102 = "Lang_102";

		public static string StringTable_Lang_103 = "Lang_103";

		public static string StringTable_Lang_104 = "Lang_104";

		public static string StringTable_Lang_105 = "Lang_105";

		public static string StringTable_Lang_106 = "Lang_106";

		public static string StringTable_Lang_107 = "Lang_107";

		public static string StringTable_Lang_108 = "Lang_108";

		public static string StringTable_Lang_109 = "Lang_109";

		public static string StringTable_Lang_110 = "Lang_110";

		public static string StringTable_Lang_111 = "Lang_111";

		public static string StringTable_Lang_112 = "Lang_112";

		public static string StringTable_Lang_113 = "Lang_113";

		public static string StringTable_Lang_114 = "Lang_114";

		public static string StringTable_Lang_115 = "Lang_115";

		public static string StringTable_Lang_116 = "Lang_116";

		public static string StringTable_Lang_117 = "Lang_117";

		public static string StringTable_Lang_118 = "Lang_118";

		public static string StringTable_Lang_119 = "Lang_119";

		public static string StringTable_Lang_120 = "Lang_120";

		public static string StringTable_Lang_121 = "Lang_121";

		public static string StringTable_Lang_122 = "Lang_122";

		public static string StringTable_Lang_123 = "Lang_123";

		public static string StringTable_Lang_124 = "Lang_124";

		public static string StringTable_Lang_125 = "Lang_125";

		public static string StringTable_Lang_126 = "Lang_126";

		public static string StringTable_Lang_127 = "Lang_127";

		public static string StringTable_Lang_128 = "Lang_128";

		public static string StringTable_Lang_129 = "Lang_129";

		public static string StringTable_Lang_130 = "Lang_130";

		public static string StringTable_Lang_131 = "Lang_131";

		public static string StringTable_Lang_132 = "Lang_132";

		public static string StringTable_Lang_133 = "Lang_133";

		public static string StringTable_Lang_134 = "Lang_134";

		public static string StringTable_Lang_135 = "Lang_135";

		public static string StringTable_Lang_136 = "Lang_136";

		public static string StringTable_Lang_137 = "Lang_137";

		public static string StringTable_Lang_138 = "Lang_138";

		public static string StringTable_Lang_139 = "Lang_139";

		public static string StringTable_Lang_140 = "Lang_140";

		public static string StringTable_Lang_141 = "Lang_141";

		public static string StringTable_Lang_142 = "Lang_142";

		public static string StringTable_Lang_143 = "Lang_143";

		public static string StringTable_Lang_144 = "Lang_144";

		public static string StringTable_Lang_145 = "Lang_145";

		public static string StringTable_Lang_146 = "Lang_146";

		public static string StringTable_Lang_147 = "Lang_147";

		public static string StringTable_Lang_148 = "Lang_148";

		public static string StringTable_Lang_149 = "Lang_149";

		public static string StringTable_Lang_150 = "Lang_150";

		public static string StringTable_Lang_151 = "Lang_151";

		public static string StringTable_Lang_152 = "Lang_152";

		public static string StringTable_Lang_153 = "Lang_153";

		public static string StringTable_Lang_154 = "Lang_154";

		public static string StringTable_Lang_155 = "Lang_155";

		public static string StringTable_Lang_156 = "Lang_156";

		public static string StringTable_Lang_157 = "Lang_157";

		public static string StringTable_Lang_158 = "Lang_158";

		public static string StringTable_Lang_159 = "Lang_159";

		public static string StringTable_Lang_160 = "Lang_160";

		public static string StringTable_Lang_161 = "Lang_161";

		public static string StringTable_Lang_162 = "Lang_162";

		public static string StringTable_Lang_163 = "Lang_163";

		public static string StringTable_Lang_164 = "Lang_164";

		public static string StringTable_Lang_165 = "Lang_165";

		public static string StringTable_Lang_166 = "Lang_166";

		public static string StringTable_Lang_167 = "Lang_167";

		public static string StringTable_Lang_168 = "Lang_168";

		public static string StringTable_Lang_169 = "Lang_169";

		public static string StringTable_Lang_170 = "Lang_170";

		public static string StringTable_Lang_171 = "Lang_171";

		public static string StringTable_Lang_172 = "Lang_172";

		public static string StringTable_Lang_173 = "Lang_173";

		public static string StringTable_Lang_174 = "Lang_174";

		public static string StringTable_Lang_175 = "Lang_175";

		public static string StringTable_Lang_176 = "Lang_176";

		public static string StringTable_Lang_177 = "Lang_177";

		public static string StringTable_Lang_178 = "Lang_178";

		public static string StringTable_Lang_179 = "Lang_179";

		public static string StringTable_Lang_180 = "Lang_180";

		public static string StringTable_Lang_181 = "Lang_181";

		public static string StringTable_Lang_182 = "Lang_182";

		public static string StringTable_Lang_183 = "Lang_183";

		public static string StringTable_Lang_184 = "Lang_184";

		public static string StringTable_Lang_185 = "Lang_185";

		public static string StringTable_Lang_186 = "Lang_186";

		public static string StringTable_Lang_187 = "Lang_187";

		public static string StringTable_Lang_188 = "Lang_188";

		public static string StringTable_Lang_189 = "Lang_189";

		public static string StringTable_Lang_190 = "Lang_190";

		public static string StringTable_Lang_191 = "Lang_191";

		public static string StringTable_Lang_192 = "Lang_192";

		public static string StringTable_Lang_193 = "Lang_193";

		public static string StringTable_Lang_194 = "Lang_194";

		public static string StringTable_Lang_195 = "Lang_195";

		public static string StringTable_Lang_196 = "Lang_196";

		public static string StringTable_Lang_197 = "Lang_197";

		public static string StringTable_Lang_198 = "Lang_198";

		public static string StringTable_Lang_199 = "Lang_199";

		public static string StringTable_Lang_200 = "Lang_200";

		public static string StringTable_Lang_201 = "Lang_201";

		public static string StringTable_Lang_202 = "Lang_202";

		public static string StringTable_Lang_203 = "Lang_203";

		public static string StringTable_Lang_204 = "Lang_204";

		public static string StringTable_Lang_205 = "Lang_205";

		public static string StringTable_Lang_206 = "Lang_206";

		public static string StringTable_Lang_207 = "Lang_207";

		public static string StringTable_Lang_208 = "Lang_208";

		public static string StringTable_Lang_209 = "Lang_209";

		public static string StringTable_Lang_210 = "Lang_210";

		public static string StringTable_Lang_211 = "Lang_211";

		public static string StringTable_Lang_212 = "Lang_212";

		public static string StringTable_Lang_213 = "Lang_213";

		public static string StringTable_Lang_214 = "Lang_214";

		public static string StringTable_Lang_215 = "Lang_215";

		public static string StringTable_Lang_216 = "Lang_216";

		public static string StringTable_Lang_217 = "Lang_217";

		public static string StringTable_Lang_218 = "Lang_218";

		public static string StringTable_Lang_219 = "Lang_219";

		public static string StringTable_Lang_220 = "Lang_220";

		public static string StringTable_Lang_221 = "Lang_221";

		public static string StringTable_Lang_222 = "Lang_222";

		public static string StringTable_Lang_223 = "Lang_223";

		public static string StringTable_Lang_224 = "Lang_224";

		public static string StringTable_Lang_225 = "Lang_225";

		public static string StringTable_Lang_226 = "Lang_226";

		public static string StringTable_Lang_227 = "Lang_227";

		public static string StringTable_Lang_228 = "Lang_228";

		public static string StringTable_Lang_229 = "Lang_229";

		public static string StringTable_Lang_230 = "Lang_230";

		public static string StringTable_Lang_231 = "Lang_231";

		public static string StringTable_Lang_232 = "Lang_232";

		public static string StringTable_Lang_233 = "Lang_233";

		public static string StringTable_Lang_234 = "Lang_234";

		public static string StringTable_Lang_235 = "Lang_235";

		public static string StringTable_Lang_236 = "Lang_236";

		public static string StringTable_Lang_237 = "Lang_237";

		public static string StringTable_Lang_238 = "Lang_238";

		public static string StringTable_Lang_239 = "Lang_239";

		public static string StringTable_Lang_240 = "Lang_240";

		public static string StringTable_Lang_241 = "Lang_241";

		public static string StringTable_Lang_242 = "Lang_242";

		public static string StringTable_Lang_243 = "Lang_243";

		public static string StringTable_Lang_244 = "Lang_244";

		public static string StringTable_Lang_245 = "Lang_245";

		public static string StringTable_Lang_246 = "Lang_246";

		public static string StringTable_Lang_247 = "Lang_247";

		public static string StringTable_Lang_248 = "Lang_248";

		public static string StringTable_Lang_249 = "Lang_249";

		public static string StringTable_Lang_250 = "Lang_250";

		public static string StringTable_Lang_251 = "Lang_251";

		public static string StringTable_Lang_252 = "Lang_252";

		public static string StringTable_Lang_253 = "Lang_253";

		public static string StringTable_Lang_254 = "Lang_254";

		public static string StringTable_Lang_255 = "Lang_255";

		public static string StringTable_Lang_256 = "Lang_256";

		public static string StringTable_Lang_257 = "Lang_257";

		public static string StringTable_Lang_258 = "Lang_258";

		public static string StringTable_Lang_259 = "Lang_259";

		public static string StringTable_Lang_260 = "Lang_260";

		public static string StringTable_Lang_261 = "Lang_261";

		public static string StringTable_Lang_262 = "Lang_262";

		public static string StringTable_Lang_263 = "Lang_263";

		public static string StringTable_Lang_264 = "Lang_264";

		public static string StringTable_Lang_265 = "Lang_265";

		public static string StringTable_Lang_266 = "Lang_266";

		public static string StringTable_Lang_267 = "Lang_267";

		public static string StringTable_Lang_268 = "Lang_268";

		public static string StringTable_Lang_269 = "Lang_269";

		public static string StringTable_Lang_270 = "Lang_270";

		public static string StringTable_Lang_271 = "Lang_271";

		public static string StringTable_Lang_272 = "Lang_272";

		public static string StringTable_Lang_273 = "Lang_273";

		public static string StringTable_Lang_274 = "Lang_274";

		public static string StringTable_Lang_275 = "Lang_275";

		public static string StringTable_Lang_276 = "Lang_276";

		public static string StringTable_Lang_277 = "Lang_277";

		public static string StringTable_Lang_278 = "Lang_278";

		public static string StringTable_Lang_279 = "Lang_279";

		public static string StringTable_Lang_280 = "Lang_280";

		public static string StringTable_Lang_281 = "Lang_281";

		public static string StringTable_Lang_282 = "Lang_282";

		public static string StringTable_Lang_283 = "Lang_283";

		public static string StringTable_Lang_284 = "Lang_284";

		public static string StringTable_Lang_285 = "Lang_285";

		public static string StringTable_Lang_286 = "Lang_286";

		public static string StringTable_Lang_287 = "Lang_287";

		public static string StringTable_Lang_288 = "Lang_288";

		public static string StringTable_Lang_289 = "Lang_289";

		public static string StringTable_Lang_290 = "Lang_290";

		public static string StringTable_Lang_291 = "Lang_291";

		public static string StringTable_Lang_292 = "Lang_292";

		public static string StringTable_Lang_293 = "Lang_293";

		public static string StringTable_Lang_294 = "Lang_294";

		public static string StringTable_Lang_295 = "Lang_295";

		public static string StringTable_Lang_296 = "Lang_296";

		public static string StringTable_Lang_297 = "Lang_297";

		public static string StringTable_Lang_298 = "Lang_298";

		public static string StringTable_Lang_299 = "Lang_299";

		public static string StringTable_Lang_300 = "Lang_300";

		public static string StringTable_Lang_301 = "Lang_301";

		public static string StringTable_Lang_302 = "Lang_302";

		public static string StringTable_Lang_303 = "Lang_303";

		public static string StringTable_Lang_304 = "Lang_304";

		public static string StringTable_Lang_305 = "Lang_305";

		public static string StringTable_Lang_306 = "Lang_306";

		public static string StringTable_Lang_307 = "Lang_307";

		public static string StringTable_Lang_308 = "Lang_308";

		public static string StringTable_Lang_309 = "Lang_309";

		public static string StringTable_Lang_310 = "Lang_310";

		public static string StringTable_Lang_311 = "Lang_311";

		public static string StringTable_Lang_312 = "Lang_312";

		public static string StringTable_Lang_313 = "Lang_313";

		public static string StringTable_Lang_314 = "Lang_314";

		public static string StringTable_Lang_315 = "Lang_315";

		public static string StringTable_Lang_316 = "Lang_316";

		public static string StringTable_Lang_317 = "Lang_317";

		public static string StringTable_Lang_318 = "Lang_318";

		public static string StringTable_Lang_319 = "Lang_319";

		public static string StringTable_Lang_320 = "Lang_320";

		public static string StringTable_Lang_321 = "Lang_321";

		public static string StringTable_Lang_322 = "Lang_322";

		public static string StringTable_Lang_323 = "Lang_323";

		public static string StringTable_Lang_324 = "Lang_324";

		public static string StringTable_Lang_325 = "Lang_325";

		public static string StringTable_Lang_326 = "Lang_326";

		public static string StringTable_Lang_327 = "Lang_327";

		public static string StringTable_Lang_328 = "Lang_328";

		public static string StringTable_Lang_329 = "Lang_329";

		public static string StringTable_Lang_330 = "Lang_330";

		public static string StringTable_Lang_331 = "Lang_331";

		public static string StringTable_Lang_332 = "Lang_332";

		public static string StringTable_Lang_333 = "Lang_333";

		public static string StringTable_Lang_334 = "Lang_334";

		public static string StringTable_Lang_335 = "Lang_335";

		public static string StringTable_Lang_336 = "Lang_336";

		public static string StringTable_Lang_337 = "Lang_337";

		public static string StringTable_Lang_338 = "Lang_338";

		public static string StringTable_Lang_339 = "Lang_339";

		public static string StringTable_Lang_340 = "Lang_340";

		public static string StringTable_Lang_341 = "Lang_341";

		public static string StringTable_Lang_342 = "Lang_342";

		public static string StringTable_Lang_343 = "Lang_343";

		public static string StringTable_Lang_344 = "Lang_344";

		public static string StringTable_Lang_345 = "Lang_345";

		public static string StringTable_Lang_346 = "Lang_346";

		public static string StringTable_Lang_347 = "Lang_347";

		public static string StringTable_Lang_348 = "Lang_348";

		public static string StringTable_Lang_349 = "Lang_349";

		public static string StringTable_Lang_350 = "Lang_350";

		public static string StringTable_Lang_351 = "Lang_351";

		public static string StringTable_Lang_352 = "Lang_352";

		public static string StringTable_Lang_353 = "Lang_353";

		public static string StringTable_Lang_354 = "Lang_354";

		public static string StringTable_Lang_355 = "Lang_355";

		public static string StringTable_Lang_356 = "Lang_356";

		public static string StringTable_Lang_357 = "Lang_357";

		public static string StringTable_Lang_358 = "Lang_358";

		public static string StringTable_Lang_359 = "Lang_359";

		public static string StringTable_Lang_360 = "Lang_360";

		public static string StringTable_Lang_361 = "Lang_361";

		public static string StringTable_Lang_362 = "Lang_362";

		public static string StringTable_Lang_363 = "Lang_363";

		public static string StringTable_Lang_364 = "Lang_364";

		public static string StringTable_Lang_365 = "Lang_365";

		public static string StringTable_Lang_366 = "Lang_366";

		public static string StringTable_Lang_367 = "Lang_367";

		public static string StringTable_Lang_368 = "Lang_368";

		public static string StringTable_Lang_369 = "Lang_369";

		public static string StringTable_Lang_370 = "Lang_370";

		public static string StringTable_Lang_371 = "Lang_371";

		/// <summary>
		/// Lang_3712 to Lang_3717 carry four-digit numbers. The next three-digit key declared after
		/// Lang_371 is Lang_376, and none of Lang_372 to Lang_375 is declared.
		/// </summary>
		public static string StringTable_Lang_3712 = "Lang_3712";

		public static string StringTable_Lang_3713 = "Lang_3713";

		public static string StringTable_Lang_3714 = "Lang_3714";

		public static string StringTable_Lang_3715 = "Lang_3715";

		public static string StringTable_Lang_3716 = "Lang_3716";

		public static string StringTable_Lang_3717 = "Lang_3717";

		public static string StringTable_Lang_376 = "Lang_376";

		public static string StringTable_Lang_377 = "Lang_377";

		public static string StringTable_Lang_378 = "Lang_378";

		public static string StringTable_Lang_379 = "Lang_379";

		public static string StringTable_Lang_380 = "Lang_380";

		public static string StringTable_Lang_381 = "Lang_381";

		public static string StringTable_Lang_382 = "Lang_382";

		public static string StringTable_Lang_383 = "Lang_383";

		public static string StringTable_Lang_384 = "Lang_384";

		public static string StringTable_Lang_385 = "Lang_385";

		public static string StringTable_Lang_386 = "Lang_386";

		public static string StringTable_Lang_387 = "Lang_387";

		public static string StringTable_Lang_388 = "Lang_388";

		public static string StringTable_Lang_389 = "Lang_389";

		public static string StringTable_Lang_390 = "Lang_390";

		public static string StringTable_Lang_391 = "Lang_391";

		public static string StringTable_Lang_392 = "Lang_392";

		public static string StringTable_Lang_393 = "Lang_393";

		public static string StringTable_Lang_394 = "Lang_394";

		public static string StringTable_Lang_395 = "Lang_395";

		public static string StringTable_Lang_396 = "Lang_396";

		public static string StringTable_Lang_397 = "Lang_397";

		public static string StringTable_Lang_398 = "Lang_398";

		public static string StringTable_Lang_399 = "Lang_399";

		public static string StringTable_Lang_400 = "Lang_400";

		/// <summary>
		/// Lang_402 follows Lang_400 directly because Lang_401 is declared near the top of the
		/// section.
		/// </summary>
		public static string StringTable_Lang_402 = "Lang_402";

		public static string StringTable_Lang_403 = "Lang_403";

		public static string StringTable_Lang_404 = "Lang_404";

		public static string StringTable_Lang_405 = "Lang_405";

		public static string StringTable_Lang_406 = "Lang_406";

		public static string StringTable_Lang_407 = "Lang_407";

		public static string StringTable_Lang_408 = "Lang_408";

		public static string StringTable_Lang_409 = "Lang_409";

		public static string StringTable_Lang_410 = "Lang_410";

		public static string StringTable_Lang_411 = "Lang_411";

		public static string StringTable_Lang_412 = "Lang_412";

		public static string StringTable_Lang_413 = "Lang_413";

		public static string StringTable_Lang_414 = "Lang_414";

		public static string StringTable_Lang_415 = "Lang_415";

		public static string StringTable_Lang_416 = "Lang_416";

		public static string StringTable_Lang_417 = "Lang_417";

		public static string StringTable_Lang_418 = "Lang_418";

		public static string StringTable_Lang_419 = "Lang_419";

		public static string StringTable_Lang_420 = "Lang_420";

		public static string StringTable_Lang_421 = "Lang_421";

		public static string StringTable_Lang_422 = "Lang_422";

		public static string StringTable_Lang_423 = "Lang_423";

		public static string StringTable_Lang_424 = "Lang_424";

		public static string StringTable_Lang_425 = "Lang_425";

		public static string StringTable_Lang_426 = "Lang_426";

		public static string StringTable_Lang_427 = "Lang_427";

		public static string StringTable_Lang_428 = "Lang_428";

		public static string StringTable_Lang_429 = "Lang_429";

		public static string StringTable_Lang_430 = "Lang_430";

		public static string StringTable_Lang_431 = "Lang_431";

		public static string StringTable_Lang_432 = "Lang_432";

		public static string StringTable_Lang_433 = "Lang_433";

		public static string StringTable_Lang_434 = "Lang_434";

		public static string StringTable_Lang_435 = "Lang_435";

		public static string StringTable_Lang_436 = "Lang_436";

		public static string StringTable_Lang_437 = "Lang_437";

		public static string StringTable_Lang_438 = "Lang_438";

		public static string StringTable_Lang_439 = "Lang_439";

		public static string StringTable_Lang_440 = "Lang_440";

		public static string StringTable_Lang_441 = "Lang_441";

		public static string StringTable_Lang_442 = "Lang_442";

		public static string StringTable_Lang_443 = "Lang_443";

		public static string StringTable_Lang_444 = "Lang_444";

		public static string StringTable_Lang_445 = "Lang_445";

		public static string StringTable_Lang_446 = "Lang_446";

		public static string StringTable_Lang_447 = "Lang_447";

		public static string StringTable_Lang_448 = "Lang_448";

		public static string StringTable_Lang_449 = "Lang_449";

		public static string StringTable_Lang_450 = "Lang_450";

		public static string StringTable_Lang_451 = "Lang_451";

		public static string StringTable_Lang_452 = "Lang_452";

		public static string StringTable_Lang_453 = "Lang_453";

		public static string StringTable_Lang_454 = "Lang_454";

		public static string StringTable_Lang_455 = "Lang_455";

		public static string StringTable_Lang_456 = "Lang_456";

		public static string StringTable_Lang_457 = "Lang_457";

		public static string StringTable_Lang_458 = "Lang_458";

		public static string StringTable_Lang_459 = "Lang_459";

		public static string StringTable_Lang_460 = "Lang_460";

		public static string StringTable_Lang_461 = "Lang_461";

		public static string StringTable_Lang_462 = "Lang_462";

		public static string StringTable_Lang_463 = "Lang_463";

		public static string StringTable_Lang_464 = "Lang_464";

		public static string StringTable_Lang_465 = "Lang_465";

		public static string StringTable_Lang_466 = "Lang_466";

		public static string StringTable_Lang_467 = "Lang_467";

		public static string StringTable_Lang_468 = "Lang_468";

		public static string StringTable_Lang_469 = "Lang_469";

		public static string StringTable_Lang_470 = "Lang_470";

		public static string StringTable_Lang_471 = "Lang_471";

		public static string StringTable_Lang_472 = "Lang_472";

		public static string StringTable_Lang_473 = "Lang_473";

		public static string StringTable_Lang_474 = "Lang_474";

		public static string StringTable_Lang_475 = "Lang_475";

		public static string StringTable_Lang_476 = "Lang_476";

		public static string StringTable_Lang_477 = "Lang_477";

		public static string StringTable_Lang_478 = "Lang_478";

		public static string StringTable_Lang_479 = "Lang_479";

		public static string StringTable_Lang_480 = "Lang_480";

		public static string StringTable_Lang_481 = "Lang_481";

		public static string StringTable_Lang_482 = "Lang_482";

		public static string StringTable_Lang_483 = "Lang_483";

		public static string StringTable_Lang_484 = "Lang_484";

		public static string StringTable_Lang_485 = "Lang_485";

		public static string StringTable_Lang_486 = "Lang_486";

		public static string StringTable_Lang_487 = "Lang_487";

		public static string StringTable_Lang_488 = "Lang_488";

		public static string StringTable_Lang_489 = "Lang_489";

		public static string StringTable_Lang_490 = "Lang_490";

		public static string StringTable_Lang_491 = "Lang_491";

		public static string StringTable_Lang_492 = "Lang_492";

		public static string StringTable_Lang_493 = "Lang_493";

		public static string StringTable_Lang_494 = "Lang_494";

		public static string StringTable_Lang_495 = "Lang_495";

		public static string StringTable_Lang_496 = "Lang_496";

		public static string StringTable_Lang_497 = "Lang_497";

		public static string StringTable_Lang_498 = "Lang_498";

		public static string StringTable_Lang_499 = "Lang_499";

		public static string StringTable_Lang_500 = "Lang_500";

		public static string StringTable_Lang_501 = "Lang_501";

		public static string StringTable_Lang_502 = "Lang_502";

		public static string StringTable_Lang_503 = "Lang_503";

		public static string StringTable_Lang_504 = "Lang_504";

		public static string StringTable_Lang_505 = "Lang_505";

		public static string StringTable_Lang_506 = "Lang_506";

		public static string StringTable_Lang_507 = "Lang_507";

		public static string StringTable_Lang_508 = "Lang_508";

		public static string StringTable_Lang_509 = "Lang_509";

		public static string StringTable_Lang_510 = "Lang_510";

		public static string StringTable_Lang_511 = "Lang_511";

		public static string StringTable_Lang_512 = "Lang_512";

		public static string StringTable_Lang_513 = "Lang_513";

		public static string StringTable_Lang_514 = "Lang_514";

		public static string StringTable_Lang_515 = "Lang_515";

		public static string StringTable_Lang_516 = "Lang_516";

		public static string StringTable_Lang_517 = "Lang_517";

		public static string StringTable_Lang_518 = "Lang_518";

		public static string StringTable_Lang_519 = "Lang_519";

		public static string StringTable_Lang_520 = "Lang_520";

		public static string StringTable_Lang_521 = "Lang_521";

		public static string StringTable_Lang_522 = "Lang_522";

		public static string StringTable_Lang_523 = "Lang_523";

		public static string StringTable_Lang_524 = "Lang_524";

		public static string StringTable_Lang_525 = "Lang_525";

		public static string StringTable_Lang_526 = "Lang_526";

		public static string StringTable_Lang_527 = "Lang_527";

		public static string StringTable_Lang_528 = "Lang_528";

		public static string StringTable_Lang_529 = "Lang_529";

		public static string StringTable_Lang_530 = "Lang_530";

		public static string StringTable_Lang_531 = "Lang_531";

		public static string StringTable_Lang_532 = "Lang_532";

		public static string StringTable_Lang_533 = "Lang_533";

		public static string StringTable_Lang_534 = "Lang_534";

		public static string StringTable_Lang_535 = "Lang_535";

		public static string StringTable_Lang_536 = "Lang_536";

		public static string StringTable_Lang_537 = "Lang_537";

		public static string StringTable_Lang_538 = "Lang_538";

		public static string StringTable_Lang_539 = "Lang_539";

		public static string StringTable_Lang_540 = "Lang_540";

		public static string StringTable_Lang_541 = "Lang_541";

		public static string StringTable_Lang_542 = "Lang_542";

		public static string StringTable_Lang_543 = "Lang_543";

		public static string StringTable_Lang_544 = "Lang_544";

		public static string StringTable_Lang_545 = "Lang_545";

		public static string StringTable_Lang_546 = "Lang_546";

		public static string StringTable_Lang_547 = "Lang_547";

		public static string StringTable_Lang_548 = "Lang_548";

		public static string StringTable_Lang_549 = "Lang_549";

		public static string StringTable_Lang_550 = "Lang_550";

		public static string StringTable_Lang_551 = "Lang_551";

		public static string StringTable_Lang_552 = "Lang_552";

		public static string StringTable_Lang_553 = "Lang_553";

		public static string StringTable_Lang_554 = "Lang_554";

		public static string StringTable_Lang_555 = "Lang_555";

		public static string StringTable_Lang_556 = "Lang_556";

		public static string StringTable_Lang_557 = "Lang_557";

		public static string StringTable_Lang_558 = "Lang_558";

		public static string StringTable_Lang_559 = "Lang_559";

		public static string StringTable_Lang_560 = "Lang_560";

		public static string StringTable_Lang_561 = "Lang_561";

		public static string StringTable_Lang_562 = "Lang_562";

		public static string StringTable_Lang_563 = "Lang_563";

		public static string StringTable_Lang_564 = "Lang_564";

		public static string StringTable_Lang_565 = "Lang_565";

		public static string StringTable_Lang_566 = "Lang_566";

		public static string StringTable_Lang_567 = "Lang_567";

		public static string StringTable_Lang_568 = "Lang_568";

		public static string StringTable_Lang_569 = "Lang_569";

		public static string StringTable_Lang_570 = "Lang_570";

		public static string StringTable_Lang_571 = "Lang_571";

		public static string StringTable_Lang_572 = "Lang_572";

		public static string StringTable_Lang_573 = "Lang_573";

		public static string StringTable_Lang_574 = "Lang_574";

		public static string StringTable_Lang_575 = "Lang_575";

		public static string StringTable_Lang_576 = "Lang_576";

		public static string StringTable_Lang_577 = "Lang_577";

		public static string StringTable_Lang_578 = "Lang_578";

		public static string StringTable_Lang_579 = "Lang_579";

		public static string StringTable_Lang_580 = "Lang_580";

		public static string StringTable_Lang_581 = "Lang_581";

		public static string StringTable_Lang_582 = "Lang_582";

		public static string StringTable_Lang_583 = "Lang_583";

		public static string StringTable_Lang_584 = "Lang_584";

		public static string StringTable_Lang_585 = "Lang_585";

		public static string StringTable_Lang_586 = "Lang_586";

		public static string StringTable_Lang_587 = "Lang_587";

		public static string StringTable_Lang_588 = "Lang_588";

		public static string StringTable_Lang_589 = "Lang_589";

		public static string StringTable_Lang_590 = "Lang_590";

		public static string StringTable_Lang_591 = "Lang_591";

		public static string StringTable_Lang_592 = "Lang_592";

		public static string StringTable_Lang_593 = "Lang_593";

		public static string StringTable_Lang_594 = "Lang_594";

		public static string StringTable_Lang_595 = "Lang_595";

		public static string StringTable_Lang_596 = "Lang_596";

		public static string StringTable_Lang_597 = "Lang_597";

		public static string StringTable_Lang_598 = "Lang_598";

		public static string StringTable_Lang_599 = "Lang_599";

		public static string StringTable_Lang_600 = "Lang_600";

		public static string StringTable_Lang_601 = "Lang_601";

		public static string StringTable_Lang_602 = "Lang_602";

		public static string StringTable_Lang_603 = "Lang_603";

		public static string StringTable_Lang_604 = "Lang_604";

		public static string StringTable_Lang_605 = "Lang_605";

		public static string StringTable_Lang_606 = "Lang_606";

		public static string StringTable_Lang_607 = "Lang_607";

		public static string StringTable_Lang_608 = "Lang_608";

		public static string StringTable_Lang_609 = "Lang_609";

		public static string StringTable_Lang_610 = "Lang_610";

		public static string StringTable_Lang_611 = "Lang_611";

		public static string StringTable_Lang_612 = "Lang_612";

		public static string StringTable_Lang_613 = "Lang_613";

		public static string StringTable_Lang_614 = "Lang_614";

		public static string StringTable_Lang_615 = "Lang_615";

		public static string StringTable_Lang_616 = "Lang_616";

		public static string StringTable_Lang_617 = "Lang_617";

		public static string StringTable_Lang_618 = "Lang_618";

		public static string StringTable_Lang_619 = "Lang_619";

		public static string StringTable_Lang_620 = "Lang_620";

		public static string StringTable_Lang_621 = "Lang_621";

		public static string StringTable_Lang_622 = "Lang_622";

		public static string StringTable_Lang_623 = "Lang_623";

		public static string StringTable_Lang_624 = "Lang_624";

		public static string StringTable_Lang_625 = "Lang_625";

		public static string StringTable_Lang_626 = "Lang_626";

		public static string StringTable_Lang_627 = "Lang_627";

		public static string StringTable_Lang_628 = "Lang_628";

		public static string StringTable_Lang_629 = "Lang_629";

		public static string StringTable_Lang_630 = "Lang_630";

		public static string StringTable_Lang_631 = "Lang_631";

		public static string StringTable_Lang_632 = "Lang_632";

		public static string StringTable_Lang_633 = "Lang_633";

		public static string StringTable_Lang_634 = "Lang_634";

		public static string StringTable_Lang_635 = "Lang_635";

		public static string StringTable_Lang_636 = "Lang_636";

		public static string StringTable_Lang_637 = "Lang_637";

		public static string StringTable_Lang_638 = "Lang_638";

		public static string StringTable_Lang_639 = "Lang_639";

		public static string StringTable_Lang_640 = "Lang_640";

		public static string StringTable_Lang_641 = "Lang_641";

		public static string StringTable_Lang_642 = "Lang_642";

		public static string StringTable_Lang_643 = "Lang_643";

		public static string StringTable_Lang_644 = "Lang_644";

		public static string StringTable_Lang_645 = "Lang_645";

		public static string StringTable_Lang_646 = "Lang_646";

		public static string StringTable_Lang_647 = "Lang_647";

		public static string StringTable_Lang_648 = "Lang_648";

		public static string StringTable_Lang_649 = "Lang_649";

		public static string StringTable_Lang_650 = "Lang_650";

		public static string StringTable_Lang_651 = "Lang_651";

		public static string StringTable_Lang_652 = "Lang_652";

		public static string StringTable_Lang_653 = "Lang_653";

		public static string StringTable_Lang_654 = "Lang_654";

		public static string StringTable_Lang_655 = "Lang_655";

		public static string StringTable_Lang_656 = "Lang_656";

		public static string StringTable_Lang_657 = "Lang_657";

		public static string StringTable_Lang_658 = "Lang_658";

		public static string StringTable_Lang_659 = "Lang_659";

		public static string StringTable_Lang_660 = "Lang_660";

		public static string StringTable_Lang_661 = "Lang_661";

		public static string StringTable_Lang_662 = "Lang_662";

		public static string StringTable_Lang_663 = "Lang_663";

		////Item
		public static string Item_i0 = "i0";

		/// <summary>
		/// Item holds 215 keys, i0 to i214, and is the only numbered run here that starts at zero.
		/// A key built as "i" + k therefore lines up with a zero-based counter k from 0 to 214. As
		/// with the three-digit Lang keys, ordinal sorting would put "i10" before "i2".
		/// </summary>
		public static string Item_i1 = "i1";

		public static string Item_i2 = "i2";

		public static string Item_i3 = "i3";

		public static string Item_i4 = "i4";

		public static string Item_i5 = "i5";

		public static string Item_i6 = "i6";

		public static string Item_i7 = "i7";

		public static string Item_i8 = "i8";

		public static string Item_i9 = "i9";

		public static string Item_i10 = "i10";

		public static string Item_i11 = "i11";

		public static string Item_i12 = "i12";

		public static string Item_i13 = "i13";

		public static string Item_i14 = "i14";

		public static string Item_i15 = "i15";

		public static string Item_i16 = "i16";

		public static string Item_i17 = "i17";

		public static string Item_i18 = "i18";

		public static string Item_i19 = "i19";

		public static string Item_i20 = "i20";

		public static string Item_i21 = "i21";

		public static string Item_i22 = "i22";

		public static string Item_i23 = "i23";

		public static string Item_i24 = "i24";

		public static string Item_i25 = "i25";

		public static string Item_i26 = "i26";

		public static string Item_i27 = "i27";

		public static string Item_i28 = "i28";

		public static string Item_i29 = "i29";

		public static string Item_i30 = "i30";

		public static string Item_i31 = "i31";

		public static string Item_i32 = "i32";

		public static string Item_i33 = "i33";

		public static string Item_i34 = "i34";

		public static string Item_i35 = "i35";

		public static string Item_i36 = "i36";

		public static string Item_i37 = "i37";

		public static string Item_i38 = "i38";

		public static string Item_i39 = "i39";

		public static string Item_i40 = "i40";

		public static string Item_i41 = "i41";

		public static string Item_i42 = "i42";

		public static string Item_i43 = "i43";

		public static string Item_i44 = "i44";

		public static string Item_i45 = "i45";

		public static string Item_i46 = "i46";

		public static string Item_i47 = "i47";

		public static string Item_i48 = "i48";

		public static string Item_i49 = "i49";

		public static string Item_i50 = "i50";

		public static string Item_i51 = "i51";

		public static string Item_i52 = "i52";

		public static string Item_i53 = "i53";

		public static string Item_i54 = "i54";

		public static string Item_i55 = "i55";

		public static string Item_i56 = "i56";

		public static string Item_i57 = "i57";

		public static string Item_i58 = "i58";

		public static string Item_i59 = "i59";

		public static string Item_i60 = "i60";

		public static string Item_i61 = "i61";

		public static string Item_i62 = "i62";

		public static string Item_i63 = "i63";

		public static string Item_i64 = "i64";

		public static string Item_i65 = "i65";

		public static string Item_i66 = "i66";

		public static string Item_i67 = "i67";

		public static string Item_i68 = "i68";

		public static string Item_i69 = "i69";

		public static string Item_i70 = "i70";

		public static string Item_i71 = "i71";

		public static string Item_i72 = "i72";

		public static string Item_i73 = "i73";

		public static string Item_i74 = "i74";

		public static string Item_i75 = "i75";

		public static string Item_i76 = "i76";

		public static string Item_i77 = "i77";

		public static string Item_i78 = "i78";

		public static string Item_i79 = "i79";

		public static string Item_i80 = "i80";

		public static string Item_i81 = "i81";

		public static string Item_i82 = "i82";

		public static string Item_i83 = "i83";

		public static string Item_i84 = "i84";

		public static string Item_i85 = "i85";

		public static string Item_i86 = "i86";

		public static string Item_i87 = "i87";

		public static string Item_i88 = "i88";

		public static string Item_i89 = "i89";

		public static string Item_i90 = "i90";

		public static string Item_i91 = "i91";

		public static string Item_i92 = "i92";

		public static string Item_i93 = "i93";

		public static string Item_i94 = "i94";

		public static string Item_i95 = "i95";

		public static string Item_i96 = "i96";

		public static string Item_i97 = "i97";

		public static string Item_i98 = "i98";

		public static string Item_i99 = "i99";

		public static string Item_i100 = "i100";

		public static string Item_i101 = "i101";

		public static string Item_i102 = "i102";

		public static string Item_i103 = "i103";

		public static string Item_i104 = "i104";

		public static string Item_i105 = "i105";

		public static string Item_i106 = "i106";

		public static string Item_i107 = "i107";

		public static string Item_i108 = "i108";

		public static string Item_i109 = "i109";

		public static string Item_i110 = "i110";

		public static string Item_i111 = "i111";

		public static string Item_i112 = "i112";

		public static string Item_i113 = "i113";

		public static string Item_i114 = "i114";

		public static string Item_i115 = "i115";

		public static string Item_i116 = "i116";

		public static string Item_i117 = "i117";

		public static string Item_i118 = "i118";

		public static string Item_i119 = "i119";

		public static string Item_i120 = "i120";

		public static string Item_i121 = "i121";

		public static string Item_i122 = "i122";

		public static string Item_i123 = "i123";

		public static string Item_i124 = "i124";

		public static string Item_i125 = "i125";

		public static string Item_i126 = "i126";

		public static string Item_i127 = "i127";

		public static string Item_i128 = "i128";

		public static string Item_i129 = "i129";

		public static string Item_i130 = "i130";

		public static string Item_i131 = "i131";

		public static string Item_i132 = "i132";

		public static string Item_i133 = "i133";

		public static string Item_i134 = "i134";

		public static string Item_i135 = "i135";

		public static string Item_i136 = "i136";

		public static string Item_i137 = "i137";

		public static string Item_i138 = "i138";

		public static string Item_i139 = "i139";

		public static string Item_i140 = "i140";

		public static string Item_i141 = "i141";

		public static string Item_i142 = "i142";

		public static string Item_i143 = "i143";

		public static string Item_i144 = "i144";

		public static string Item_i145 = "i145";

		public static string Item_i146 = "i146";

		public static string Item_i147 = "i147";

		public static string Item_i148 = "i148";

		public static string Item_i149 = "i149";

		public static string Item_i150 = "i150";

		public static string Item_i151 = "i151";

		public static string Item_i152 = "i152";

		public static string Item_i153 = "i153";

		public static string Item_i154 = "i154";

		public static string Item_i155 = "i155";

		public static string Item_i156 = "i156";

		public static string Item_i157 = "i157";

		public static string Item_i158 = "i158";

		public static string Item_i159 = "i159";

		public static string Item_i160 = "i160";

		public static string Item_i161 = "i161";

		public static string Item_i162 = "i162";

		public static string Item_i163 = "i163";

		public static string Item_i164 = "i164";

		public static string Item_i165 = "i165";

		public static string Item_i166 = "i166";

		public static string Item_i167 = "i167";

		public static string Item_i168 = "i168";

		public static string Item_i169 = "i169";

		public static string Item_i170 = "i170";

		public static string Item_i171 = "i171";

		public static string Item_i172 = "i172";

		public static string Item_i173 = "i173";

		public static string Item_i174 = "i174";

		public static string Item_i175 = "i175";

		public static string Item_i176 = "i176";

		public static string Item_i177 = "i177";

		public static string Item_i178 = "i178";

		public static string Item_i179 = "i179";

		public static string Item_i180 = "i180";

		public static string Item_i181 = "i181";

		public static string Item_i182 = "i182";

		public static string Item_i183 = "i183";

		public static string Item_i184 = "i184";

		public static string Item_i185 = "i185";

		public static string Item_i186 = "i186";

		public static string Item_i187 = "i187";

		public static string Item_i188 = "i188";

		public static string Item_i189 = "i189";

		public static string Item_i190 = "i190";

		public static string Item_i191 = "i191";

		public static string Item_i192 = "i192";

		public static string Item_i193 = "i193";

		public static string Item_i194 = "i194";

		public static string Item_i195 = "i195";

		public static string Item_i196 = "i196";

		public static string Item_i197 = "i197";

		public static string Item_i198 = "i198";

		public static string Item_i199 = "i199";

		public static string Item_i200 = "i200";

		public static string Item_i201 = "i201";

		public static string Item_i202 = "i202";

		public static string Item_i203 = "i203";

		public static string Item_i204 = "i204";

		public static string Item_i205 = "i205";

		public static string Item_i206 = "i206";

		public static string Item_i207 = "i207";

		public static string Item_i208 = "i208";

		public static string Item_i209 = "i209";

		public static string Item_i210 = "i210";

		public static string Item_i211 = "i211";

		public static string Item_i212 = "i212";

		public static string Item_i213 = "i213";

		public static string Item_i214 = "i214";

		////Gem
		public static string Gem_g50001 = "g50001";

		/// <summary>
		/// Gem holds 91 keys with five-digit numbers from g50001 to g50091, each one higher than
		/// the last. The number is written in full, so "g" + 50037 gives "g50037".
		/// </summary>
		public static string Gem_g50002 = "g50002";

		public static string Gem_g50003 = "g50003";

		public static string Gem_g50004 = "g50004";

		public static string Gem_g50005 = "g50005";

		public static string Gem_g50006 = "g50006";

		public static string Gem_g50007 = "g50007";

		public static string Gem_g50008 = "g50008";

		public static string Gem_g50009 = "g50009";

		public static string Gem_g50010 = "g50010";

		public static string Gem_g50011 = "g50011";

		public static string Gem_g50012 = "g50012";

		public static string Gem_g50013 = "g50013";

		public static string Gem_g50014 = "g50014";

		public static string Gem_g50015 = "g50015";

		public static string Gem_g50016 = "g50016";

		public static string Gem_g50017 = "g50017";

		public static string Gem_g50018 = "g50018";

		public static string Gem_g50019 = "g50019";

		public static string Gem_g50020 = "g50020";

		public static string Gem_g50021 = "g50021";

		public static string Gem_g50022 = "g50022";

		public static string Gem_g50023 = "g50023";

		public static string Gem_g50024 = "g50024";

		public static string Gem_g50025 = "g50025";

		public static string Gem_g50026 = "g50026";

		public static string Gem_g50027 = "g50027";

		public static string Gem_g50028 = "g50028";

		public static string Gem_g50029 = "g50029";

		public static string Gem_g50030 = "g50030";

		public static string Gem_g50031 = "g50031";

		public static string Gem_g50032 = "g50032";

		public static string Gem_g50033 = "g50033";

		public static string Gem_g50034 = "g50034";

		public static string Gem_g50035 = "g50035";

		public static string Gem_g50036 = "g50036";

		public static string Gem_g50037 = "g50037";

		public static string Gem_g50038 = "g50038";

		public static string Gem_g50039 = "g50039";

		public static string Gem_g50040 = "g50040";

		public static string Gem_g50041 = "g50041";

		public static string Gem_g50042 = "g50042";

		public static string Gem_g50043 = "g50043";

		public static string Gem_g50044 = "g50044";

		public static string Gem_g50045 = "g50045";

		public static string Gem_g50046 = "g50046";

		public static string Gem_g50047 = "g50047";

		public static string Gem_g50048 = "g50048";

		public static string Gem_g50049 = "g50049";

		public static string Gem_g50050 = "g50050";

		public static string Gem_g50051 = "g50051";

		public static string Gem_g50052 = "g50052";

		public static string Gem_g50053 = "g50053";

		public static string Gem_g50054 = "g50054";

		public static string Gem_g50055 = "g50055";

		public static string Gem_g50056 = "g50056";

		public static string Gem_g50057 = "g50057";

		public static string Gem_g50058 = "g50058";

		public static string Gem_g50059 = "g50059";

		public static string Gem_g50060 = "g50060";

		public static string Gem_g50061 = "g50061";

		public static string Gem_g50062 = "g50062";

		public static string Gem_g50063 = "g50063";

		public static string Gem_g50064 = "g50064";

		public static string Gem_g50065 = "g50065";

		public static string Gem_g50066 = "g50066";

		public static string Gem_g50067 = "g50067";

		public static string Gem_g50068 = "g50068";

		public static string Gem_g50069 = "g50069";

		public static string Gem_g50070 = "g50070";

		public static string Gem_g50071 = "g50071";

		public static string Gem_g50072 = "g50072";

		public static string Gem_g50073 = "g50073";

		public static string Gem_g50074 = "g50074";

		public static string Gem_g50075 = "g50075";

		public static string Gem_g50076 = "g50076";

		public static string Gem_g50077 = "g50077";

		public static string Gem_g50078 = "g50078";

		public static string Gem_g50079 = "g50079";

		public static string Gem_g50080 = "g50080";

		public static string Gem_g50081 = "g50081";

		public static string Gem_g50082 = "g50082";

		public static string Gem_g50083 = "g50083";

		public static string Gem_g50084 = "g50084";

		public static string Gem_g50085 = "g50085";

		public static string Gem_g50086 = "g50086";

		public static string Gem_g50087 = "g50087";

		public static string Gem_g50088 = "g50088";

		public static string Gem_g50089 = "g50089";

		public static string Gem_g50090 = "g50090";

		public static string Gem_g50091 = "g50091";

		////Equipment
		public static string Equipment_e10001 = "e10001";

		/// <summary>
		/// Equipment holds 68 keys, e10001 to e10068, formed like Gem: a one-letter prefix and a
		/// five-digit number that rises by one.
		/// </summary>
		public static string Equipment_e10002 = "e10002";

		public static string Equipment_e10003 = "e10003";

		public static string Equipment_e10004 = "e10004";

		public static string Equipment_e10005 = "e10005";

		public static string Equipment_e10006 = "e10006";

		public static string Equipment_e10007 = "e10007";

		public static string Equipment_e10008 = "e10008";

		public static string Equipment_e10009 = "e10009";

		public static string Equipment_e10010 = "e10010";

		public static string Equipment_e10011 = "e10011";

		public static string Equipment_e10012 = "e10012";

		public static string Equipment_e10013 = "e10013";

		public static string Equipment_e10014 = "e10014";

		public static string Equipment_e10015 = "e10015";

		public static string Equipment_e10016 = "e10016";

		public static string Equipment_e10017 = "e10017";

		public static string Equipment_e10018 = "e10018";

		public static string Equipment_e10019 = "e10019";

		public static string Equipment_e10020 = "e10020";

		public static string Equipment_e10021 = "e10021";

		public static string Equipment_e10022 = "e10022";

		public static string Equipment_e10023 = "e10023";

		public static string Equipment_e10024 = "e10024";

		public static string Equipment_e10025 = "e10025";

		public static string Equipment_e10026 = "e10026";

		public static string Equipment_e10027 = "e10027";

		public static string Equipment_e10028 = "e10028";

		public static string Equipment_e10029 = "e10029";

		public static string Equipment_e10030 = "e10030";

		public static string Equipment_e10031 = "e10031";

		public static string Equipment_e10032 = "e10032";

		public static string Equipment_e10033 = "e10033";

		public static string Equipment_e10034 = "e10034";

		public static string Equipment_e10035 = "e10035";

		public static string Equipment_e10036 = "e10036";

		public static string Equipment_e10037 = "e10037";

		public static string Equipment_e10038 = "e10038";

		public static string Equipment_e10039 = "e10039";

		public static string Equipment_e10040 = "e10040";

		public static string Equipment_e10041 = "e10041";

		public static string Equipment_e10042 = "e10042";

		public static string Equipment_e10043 = "e10043";

		public static string Equipment_e10044 = "e10044";

		public static string Equipment_e10045 = "e10045";

		public static string Equipment_e10046 = "e10046";

		public static string Equipment_e10047 = "e10047";

		public static string Equipment_e10048 = "e10048";

		public static string Equipment_e10049 = "e10049";

		public static string Equipment_e10050 = "e10050";

		public static string Equipment_e10051 = "e10051";

		public static string Equipment_e10052 = "e10052";

		public static string Equipment_e10053 = "e10053";

		public static string Equipment_e10054 = "e10054";

		public static string Equipment_e10055 = "e10055";

		public static string Equipment_e10056 = "e10056";

		public static string Equipment_e10057 = "e10057";

		public static string Equipment_e10058 = "e10058";

		public static string Equipment_e10059 = "e10059";

		public static string Equipment_e10060 = "e10060";

		public static string Equipment_e10061 = "e10061";

		public static string Equipment_e10062 = "e10062";

		public static string Equipment_e10063 = "e10063";

		public static string Equipment_e10064 = "e10064";

		public static string Equipment_e10065 = "e10065";

		public static string Equipment_e10066 = "e10066";

		public static string Equipment_e10067 = "e10067";

		public static string Equipment_e10068 = "e10068";

		////Abilties
		public static string Abilties_a1 = "a1";

		/// <summary>
		/// Abilties holds 33 keys, a1 to a33: a lower-case letter followed by an unpadded number.
		/// </summary>
		public static string Abilties_a2 = "a2";

		public static string Abilties_a3 = "a3";

		public static string Abilties_a4 = "a4";

		public static string Abilties_a5 = "a5";

		public static string Abilties_a6 = "a6";

		public static string Abilties_a7 = "a7";

		public static string Abilties_a8 = "a8";

		public static string Abilties_a9 = "a9";

		public static string Abilties_a10 = "a10";

		public static string Abilties_a11 = "a11";

		public static string Abilties_a12 = "a12";

		public static string Abilties_a13 = "a13";

		public static string Abilties_a14 = "a14";

		public static string Abilties_a15 = "a15";

		public static string Abilties_a16 = "a16";

		public static string Abilties_a17 = "a17";

		public static string Abilties_a18 = "a18";

		public static string Abilties_a19 = "a19";

		public static string Abilties_a20 = "a20";

		public static string Abilties_a21 = "a21";

		public static string Abilties_a22 = "a22";

		public static string Abilties_a23 = "a23";

		public static string Abilties_a24 = "a24";

		public static string Abilties_a25 = "a25";

		public static string Abilties_a26 = "a26";

		public static string Abilties_a27 = "a27";

		public static string Abilties_a28 = "a28";

		public static string Abilties_a29 = "a29";

		public static string Abilties_a30 = "a30";

		public static string Abilties_a31 = "a31";

		public static string Abilties_a32 = "a32";

		public static string Abilties_a33 = "a33";

		////Prefix
		public static string Prefix_p101 = "p101";

		/// <summary>
		/// Prefix holds 35 keys, p101 to p135, so the numbers start at 101 rather than 1. A key
		/// built from a one-based index i is "p" + (100 + i); for example, i = 7 gives "p107".
		/// </summary>
		public static string Prefix_p102 = "p102";

		public static string Prefix_p103 = "p103";

		public static string Prefix_p104 = "p104";

		public static string Prefix_p105 = "p105";

		public static string Prefix_p106 = "p106";

		public static string Prefix_p107 = "p107";

		public static string Prefix_p108 = "p108";

		public static string Prefix_p109 = "p109";

		public static string Prefix_p110 = "p110";

		public static string Prefix_p111 = "p111";

		public static string Prefix_p112 = "p112";

		public static string Prefix_p113 = "p113";

		public static string Prefix_p114 = "p114";

		public static string Prefix_p115 = "p115";

		public static string Prefix_p116 = "p116";

		public static string Prefix_p117 = "p117";

		public static string Prefix_p118 = "p118";

		public static string Prefix_p119 = "p119";

		public static string Prefix_p120 = "p120";

		public static string Prefix_p121 = "p121";

		public static string Prefix_p122 = "p122";

		public static string Prefix_p123 = "p123";

		public static string Prefix_p124 = "p124";

		public static string Prefix_p125 = "p125";

		public static string Prefix_p126 = "p126";

		public static string Prefix_p127 = "p127";

		public static string Prefix_p128 = "p128";

		public static string Prefix_p129 = "p129";

		public static string Prefix_p130 = "p130";

		public static string Prefix_p131 = "p131";

		public static string Prefix_p132 = "p132";

		public static string Prefix_p133 = "p133";

		public static string Prefix_p134 = "p134";

		public static string Prefix_p135 = "p135";

		////Suffix
		public static string Suffix_s201 = "s201";

		/// <summary>
		/// Suffix holds 37 keys, s201 to s237, following the same pattern as Prefix with numbers
		/// starting at 201. Index 5 therefore maps to "s205".
		/// </summary>
		public static string Suffix_s202 = "s202";

		public static string Suffix_s203 = "s203";

		public static string Suffix_s204 = "s204";

		public static string Suffix_s205 = "s205";

		public static string Suffix_s206 = "s206";

		public static string Suffix_s207 = "s207";

		public static string Suffix_s208 = "s208";

		public static string Suffix_s209 = "s209";

		public static string Suffix_s210 = "s210";

		public static string Suffix_s211 = "s211";

		public static string Suffix_s212 = "s212";

		public static string Suffix_s213 = "s213";

		public static string Suffix_s214 = "s214";

		public static string Suffix_s215 = "s215";

		public static string Suffix_s216 = "s216";

		public static string Suffix_s217 = "s217";

		public static string Suffix_s218 = "s218";

		public static string Suffix_s219 = "s219";

		public static string Suffix_s220 = "s220";

		public static string Suffix_s221 = "s221";

		public static string Suffix_s222 = "s222";

		public static string Suffix_s223 = "s223";

		public static string Suffix_s224 = "s224";

		public static string Suffix_s225 = "s225";

		public static string Suffix_s226 = "s226";

		public static string Suffix_s227 = "s227";

		public static string Suffix_s228 = "s228";

		public static string Suffix_s229 = "s229";

		public static string Suffix_s230 = "s230";

		public static string Suffix_s231 = "s231";

		public static string Suffix_s232 = "s232";

		public static string Suffix_s233 = "s233";

		public static string Suffix_s234 = "s234";

		public static string Suffix_s235 = "s235";

		public static string Suffix_s236 = "s236";

		public static string Suffix_s237 = "s237";

		////Options
		public static string Options_o301 = "o301";

		/// <summary>
		/// Options holds 36 keys, o301 to o336, starting at 301 in the same way as Prefix and
		/// Suffix. Because the leading letters differ, no Prefix, Suffix or Options key equals
		/// another.
		/// </summary>
		public static string Options_o302 = "o302";

		public static string Options_o303 = "o303";

		public static string Options_o304 = "o304";

		public static string Options_o305 = "o305";

		public static string Options_o306 = "o306";

		public static string Options_o307 = "o307";

		public static string Options_o308 = "o308";

		public static string Options_o309 = "o309";

		public static string Options_o310 = "o310";

		public static string Options_o311 = "o311";

		public static string Options_o312 = "o312";

		public static string Options_o313 = "o313";

		public static string Options_o314 = "o314";

		public static string Options_o315 = "o315";

		public static string Options_o316 = "o316";

		public static string Options_o317 = "o317";

		public static string Options_o318 = "o318";

		public static string Options_o319 = "o319";

		public static string Options_o320 = "o320";

		public static string Options_o321 = "o321";

		public static string Options_o322 = "o322";

		public static string Options_o323 = "o323";

		public static string Options_o324 = "o324";

		public static string Options_o325 = "o325";

		public static string Options_o326 = "o326";

		public static string Options_o327 = "o327";

		public static string Options_o328 = "o328";

		public static string Options_o329 = "o329";

		public static string Options_o330 = "o330";

		public static string Options_o331 = "o331";

		public static string Options_o332 = "o332";

		public static string Options_o333 = "o333";

		public static string Options_o334 = "o334";

		public static string Options_o335 = "o335";

		public static string Options_o336 = "o336";

		////ItemBox
		public static string ItemBox_b11 = "b11";

		/// <summary>
		/// ItemBox holds 44 keys, b11 to b54. The first number is 11, so there is no b1 to b10, and
		/// a built key needs n from 11 to 54.
		/// </summary>
		public static string ItemBox_b12 = "b12";

		public static string ItemBox_b13 = "b13";

		public static string ItemBox_b14 = "b14";

		public static string ItemBox_b15 = "b15";

		public static string ItemBox_b16 = "b16";

		public static string ItemBox_b17 = "b17";

		public static string ItemBox_b18 = "b18";

		public static string ItemBox_b19 = "b19";

		public static string ItemBox_b20 = "b20";

		public static string ItemBox_b21 = "b21";

		public static string ItemBox_b22 = "b22";

		public static string ItemBox_b23 = "b23";

		public static string ItemBox_b24 = "b24";

		public static string ItemBox_b25 = "b25";

		public static string ItemBox_b26 = "b26";

		public static string ItemBox_b27 = "b27";

		public static string ItemBox_b28 = "b28";

		public static string ItemBox_b29 = "b29";

		public static string ItemBox_b30 = "b30";

		public static string ItemBox_b31 = "b31";

		public static string ItemBox_b32 = "b32";

		public static string ItemBox_b33 = "b33";

		public static string ItemBox_b34 = "b34";

		public static string ItemBox_b35 = "b35";

		public static string ItemBox_b36 = "b36";

		public static string ItemBox_b37 = "b37";

		public static string ItemBox_b38 = "b38";

		public static string ItemBox_b39 = "b39";

		public static string ItemBox_b40 = "b40";

		public static string ItemBox_b41 = "b41";

		public static string ItemBox_b42 = "b42";

		public static string ItemBox_b43 = "b43";

		public static string ItemBox_b44 = "b44";

		public static string ItemBox_b45 = "b45";

		public static string ItemBox_b46 = "b46";

		public static string ItemBox_b47 = "b47";

		public static string ItemBox_b48 = "b48";

		public static string ItemBox_b49 = "b49";

		public static string ItemBox_b50 = "b50";

		public static string ItemBox_b51 = "b51";

		public static string ItemBox_b52 = "b52";

		public static string ItemBox_b53 = "b53";

		public static string ItemBox_b54 = "b54";

		////BossBox
		public static string BossBox_WaveSection1 = "WaveSection1";

		/// <summary>
		/// BossBox holds nine keys, WaveSection1 to WaveSection9, with no separator before the
		/// number.
		/// </summary>
		public static string BossBox_WaveSection2 = "WaveSection2";

		public static string BossBox_WaveSection3 = "WaveSection3";

		public static string BossBox_WaveSection4 = "WaveSection4";

		public static string BossBox_WaveSection5 = "WaveSection5";

		public static string BossBox_WaveSection6 = "WaveSection6";

		public static string BossBox_WaveSection7 = "WaveSection7";

		public static string BossBox_WaveSection8 = "WaveSection8";

		public static string BossBox_WaveSection9 = "WaveSection9";

		////GemBox
		public static string GemBox_GemSection1 = "GemSection1";

		/// <summary>
		/// GemBox holds five keys, GemSection1 to GemSection5, in the same no-underscore form as
		/// BossBox.
		/// </summary>
		public static string GemBox_GemSection2 = "GemSection2";

		public static string GemBox_GemSection3 = "GemSection3";

		public static string GemBox_GemSection4 = "GemSection4";

		public static string GemBox_GemSection5 = "GemSection5";

		////Stage
		public static string Stage_Stage_1 = "Stage_1";

		/// <summary>
		/// Stage holds 150 keys, Stage_1 to Stage_150, unbroken, so "Stage_" + n is declared for
		/// every n from 1 to 150. The single EtcStage key below, StageETC_1, differs from all of
		/// these, so a key built in the Stage_ form never equals it.
		/// </summary>
		public static string Stage_Stage_2 = "Stage_2";

		public static string Stage_Stage_3 = "Stage_3";

		public static string Stage_Stage_4 = "Stage_4";

		public static string Stage_Stage_5 = "Stage_5";

		public static string Stage_Stage_6 = "Stage_6";

		public static string Stage_Stage_7 = "Stage_7";

		public static string Stage_Stage_8 = "Stage_8";

		public static string Stage_Stage_9 = "Stage_9";

		public static string Stage_Stage_10 = "Stage_10";

		public static string Stage_Stage_11 = "Stage_11";

		public static string Stage_Stage_12 = "Stage_12";

		public static string Stage_Stage_13 = "Stage_13";

		public static string Stage_Stage_14 = "Stage_14";

		public static string Stage_Stage_15 = "Stage_15";

		public static string Stage_Stage_16 = "Stage_16";

		public static string Stage_Stage_17 = "Stage_17";

		public static string Stage_Stage_18 = "Stage_18";

		public static string Stage_Stage_19 = "Stage_19";

		public static string Stage_Stage_20 = "Stage_20";

		public static string Stage_Stage_21 = "Stage_21";

		public static string Stage_Stage_22 = "Stage_22";

		public static string Stage_Stage_23 = "Stage_23";

		public static string Stage_Stage_24 = "Stage_24";

		public static string Stage_Stage_25 = "Stage_25";

		public static string Stage_Stage_26 = "Stage_26";

		public static string Stage_Stage_27 = "Stage_27";

		public static string Stage_Stage_28 = "Stage_28";

		public static string Stage_Stage_29 = "Stage_29";

		public static string Stage_Stage_30 = "Stage_30";

		public static string Stage_Stage_31 = "Stage_31";

		public static string Stage_Stage_32 = "Stage_32";

		public static string Stage_Stage_33 = "Stage_33";

		public static string Stage_Stage_34 = "Stage_34";

		public static string Stage_Stage_35 = "Stage_35";

		public static string Stage_Stage_36 = "Stage_36";

		public static string Stage_Stage_37 = "Stage_37";

		public static string Stage_Stage_38 = "Stage_38";

		public static string Stage_Stage_39 = "Stage_39";

		public static string Stage_Stage_40 = "Stage_40";

		public static string Stage_Stage_41 = "Stage_41";

		public static string Stage_Stage_42 = "Stage_42";

		public static string Stage_Stage_43 = "Stage_43";

		public static string Stage_Stage_44 = "Stage_44";

		public static string Stage_Stage_45 = "Stage_45";

		public static string Stage_Stage_46 = "Stage_46";

		public static string Stage_Stage_47 = "Stage_47";

		public static string Stage_Stage_48 = "Stage_48";

		public static string Stage_Stage_49 = "Stage_49";

		public static string Stage_Stage_50 = "Stage_50";

		public static string Stage_Stage_51 = "Stage_51";

		public static string Stage_Stage_52 = "Stage_52";

		public static string Stage_Stage_53 = "Stage_53";

		public static string Stage_Stage_54 = "Stage_54";

		public static string Stage_Stage_55 = "Stage_55";

		public static string Stage_Stage_56 = "Stage_56";

		public static string Stage_Stage_57 = "Stage_57";

		public static string Stage_Stage_58 = "Stage_58";

		public static string Stage_Stage_59 = "Stage_59";

		public static string Stage_Stage_60 = "Stage_60";

		public static string Stage_Stage_61 = "Stage_61";

		public static string Stage_Stage_62 = "Stage_62";

		public static string Stage_Stage_63 = "Stage_63";

		public static string Stage_Stage_64 = "Stage_64";

		public static string Stage_Stage_65 = "Stage_65";

		public static string Stage_Stage_66 = "Stage_66";

		public static string Stage_Stage_67 = "Stage_67";

		public static string Stage_Stage_68 = "Stage_68";

		public static string Stage_Stage_69 = "Stage_69";

		public static string Stage_Stage_70 = "Stage_70";

		public static string Stage_Stage_71 = "Stage_71";

		public static string Stage_Stage_72 = "Stage_72";

		public static string Stage_Stage_73 = "Stage_73";

		public static string Stage_Stage_74 = "Stage_74";

		public static string Stage_Stage_75 = "Stage_75";

		public static string Stage_Stage_76 = "Stage_76";

		public static string Stage_Stage_77 = "Stage_77";

		public static string Stage_Stage_78 = "Stage_78";

		public static string Stage_Stage_79 = "Stage_79";

		public static string Stage_Stage_80 = "Stage_80";

		public static string Stage_Stage_81 = "Stage_81";

		public static string Stage_Stage_82 = "Stage_82";

		public static string Stage_Stage_83 = "Stage_83";

		public static string Stage_Stage_84 = "Stage_84";

		public static string Stage_Stage_85 = "Stage_85";

		public static string Stage_Stage_86 = "Stage_86";

		public static string Stage_Stage_87 = "Stage_87";

		public static string Stage_Stage_88 = "Stage_88";

		public static string Stage_Stage_89 = "Stage_89";

		public static string Stage_Stage_90 = "Stage_90";

		public static string Stage_Stage_91 = "Stage_91";

		public static string Stage_Stage_92 = "Stage_92";

		public static string Stage_Stage_93 = "Stage_93";

		public static string Stage_Stage_94 = "Stage_94";

		public static string Stage_Stage_95 = "Stage_95";

		public static string Stage_Stage_96 = "Stage_96";

		public static string Stage_Stage_97 = "Stage_97";

		public static string Stage_Stage_98 = "Stage_98";

		public static string Stage_Stage_99 = "Stage_99";

		public static string Stage_Stage_100 = "Stage_100";

		public static string Stage_Stage_101 = "Stage_101";

		public static string Stage_Stage_102 = "Stage_102";

		public static string Stage_Stage_103 = "Stage_103";

		public static string Stage_Stage_104 = "Stage_104";

		public static string Stage_Stage_105 = "Stage_105";

		public static string Stage_Stage_106 = "Stage_106";

		public static string Stage_Stage_107 = "Stage_107";

		public static string Stage_Stage_108 = "Stage_108";

		public static string Stage_Stage_109 = "Stage_109";

		public static string Stage_Stage_110 = "Stage_110";

		public static string Stage_Stage_111 = "Stage_111";

		public static string Stage_Stage_112 = "Stage_112";

		public static string Stage_Stage_113 = "Stage_113";

		public static string Stage_Stage_114 = "Stage_114";

		public static string Stage_Stage_115 = "Stage_115";

		public static string Stage_Stage_116 = "Stage_116";

		public static string Stage_Stage_117 = "Stage_117";

		public static string Stage_Stage_118 = "Stage_118";

		public static string Stage_Stage_119 = "Stage_119";

		public static string Stage_Stage_120 = "Stage_120";

		public static string Stage_Stage_121 = "Stage_121";

		public static string Stage_Stage_122 = "Stage_122";

		public static string Stage_Stage_123 = "Stage_123";

		public static string Stage_Stage_124 = "Stage_124";

		public static string Stage_Stage_125 = "Stage_125";

		public static string Stage_Stage_126 = "Stage_126";

		public static string Stage_Stage_127 = "Stage_127";

		public static string Stage_Stage_128 = "Stage_128";

		public static string Stage_Stage_129 = "Stage_129";

		public static string Stage_Stage_130 = "Stage_130";

		public static string Stage_Stage_131 = "Stage_131";

		public static string Stage_Stage_132 = "Stage_132";

		public static string Stage_Stage_133 = "Stage_133";

		public static string Stage_Stage_134 = "Stage_134";

		public static string Stage_Stage_135 = "Stage_135";

		public static string Stage_Stage_136 = "Stage_136";

		public static string Stage_Stage_137 = "Stage_137";

		public static string Stage_Stage_138 = "Stage_138";

		public static string Stage_Stage_139 = "Stage_139";

		public static string Stage_Stage_140 = "Stage_140";

		public static string Stage_Stage_141 = "Stage_141";

		public static string Stage_Stage_142 = "Stage_142";

		public static string Stage_Stage_143 = "Stage_143";

		public static string Stage_Stage_144 = "Stage_144";

		public static string Stage_Stage_145 = "Stage_145";

		public static string Stage_Stage_146 = "Stage_146";

		public static string Stage_Stage_147 = "Stage_147";

		public static string Stage_Stage_148 = "Stage_148";

		public static string Stage_Stage_149 = "Stage_149";

		public static string Stage_Stage_150 = "Stage_150";

		////EtcStage
		public static string EtcStage_StageETC_1 = "StageETC_1";

		////InfinityReward
		public static string InfinityReward_IFReward1 = "IFReward1";

		/// <summary>
		/// EtcStage above has one key, StageETC_1. InfinityReward holds 20 keys, IFReward1 to
		/// IFReward20, with the number attached directly to the word.
		/// </summary>
		public static string InfinityReward_IFReward2 = "IFReward2";

		public static string InfinityReward_IFReward3 = "IFReward3";

		public static string InfinityReward_IFReward4 = "IFReward4";

		public static string InfinityReward_IFReward5 = "IFReward5";

		public static string InfinityReward_IFReward6 = "IFReward6";

		public static string InfinityReward_IFReward7 = "IFReward7";

		public static string InfinityReward_IFReward8 = "IFReward8";

		public static string InfinityReward_IFReward9 = "IFReward9";

		public static string InfinityReward_IFReward10 = "IFReward10";

		public static string InfinityReward_IFReward11 = "IFReward11";

		public static string InfinityReward_IFReward12 = "IFReward12";

		public static string InfinityReward_IFReward13 = "IFReward13";

		public static string InfinityReward_IFReward14 = "IFReward14";

		public static string InfinityReward_IFReward15 = "IFReward15";

		public static string InfinityReward_IFReward16 = "IFReward16";

		public static string InfinityReward_IFReward17 = "IFReward17";

		public static string InfinityReward_IFReward18 = "IFReward18";

		public static string InfinityReward_IFReward19 = "IFReward19";

		public static string InfinityReward_IFReward20 = "IFReward20";

		////MonDropRate
		public static string MonDropRate_drop1 = "drop1";

		/// <summary>
		/// MonDropRate holds 17 keys, drop1 to drop17, lower-case and without a separator.
		/// </summary>
		public static string MonDropRate_drop2 = "drop2";

		public static string MonDropRate_drop3 = "drop3";

		public static string MonDropRate_drop4 = "drop4";

		public static string MonDropRate_drop5 = "drop5";

		public static string MonDropRate_drop6 = "drop6";

		public static string MonDropRate_drop7 = "drop7";

		public static string MonDropRate_drop8 = "drop8";

		public static string MonDropRate_drop9 = "drop9";

		public static string MonDropRate_drop10 = "drop10";

		public static string MonDropRate_drop11 = "drop11";

		public static string MonDropRate_drop12 = "drop12";

		public static string MonDropRate_drop13 = "drop13";

		public static string MonDropRate_drop14 = "drop14";

		public static string MonDropRate_drop15 = "drop15";

		public static string MonDropRate_drop16 = "drop16";

		public static string MonDropRate_drop17 = "drop17";

		////EtcValues
		public static string EtcValues_etc0 = "etc0";

		////SkinShop
		public static string SkinShop_SKIN1 = "SKIN1";

		/// <summary>
		/// EtcValues above has one key, etc0. SkinShop holds 49 keys, SKIN1 to SKIN8 and SKIN10 to
		/// SKIN50, in capitals with no separator.
		/// </summary>
		public static string SkinShop_SKIN2 = "SKIN2";

		public static string SkinShop_SKIN3 = "SKIN3";

		public static string SkinShop_SKIN4 = "SKIN4";

		public static string SkinShop_SKIN5 = "SKIN5";

		public static string SkinShop_SKIN6 = "SKIN6";

		public static string SkinShop_SKIN7 = "SKIN7";

		public static string SkinShop_SKIN8 = "SKIN8";

		/// <summary>
		/// No SKIN9 is declared. SKIN10 comes directly after SKIN8, so "SKIN" + 9 matches no field
		/// here.
		/// </summary>
		public static string SkinShop_SKIN10 = "SKIN10";

		public static string SkinShop_SKIN11 = "SKIN11";

		public static string SkinShop_SKIN12 = "SKIN12";

		public static string SkinShop_SKIN13 = "SKIN13";

		public static string SkinShop_SKIN14 = "SKIN14";

		public static string SkinShop_SKIN15 = "SKIN15";

		public static string SkinShop_SKIN16 = "SKIN16";

		public static string SkinShop_SKIN17 = "SKIN17";

		public static string SkinShop_SKIN18 = "SKIN18";

		public static string SkinShop_SKIN19 = "SKIN19";

		public static string SkinShop_SKIN20 = "SKIN20";

		public static string SkinShop_SKIN21 = "SKIN21";

		public static string SkinShop_SKIN22 = "SKIN22";

		public static string SkinShop_SKIN23 = "SKIN23";

		public static string SkinShop_SKIN24 = "SKIN24";

		public static string SkinShop_SKIN25 = "SKIN25";

		public static string SkinShop_SKIN26 = "SKIN26";

		public static string SkinShop_SKIN27 = "SKIN27";

		public static string SkinShop_SKIN28 = "SKIN28";

		public static string SkinShop_SKIN29 = "SKIN29";

		public static string SkinShop_SKIN30 = "SKIN30";

		public static string SkinShop_SKIN31 = "SKIN31";

		public static string SkinShop_SKIN32 = "SKIN32";

		public static string SkinShop_SKIN33 = "SKIN33";

		public static string SkinShop_SKIN34 = "SKIN34";

		public static string SkinShop_SKIN35 = "SKIN35";

		public static string SkinShop_SKIN36 = "SKIN36";

		public static string SkinShop_SKIN37 = "SKIN37";

		public static string SkinShop_SKIN38 = "SKIN38";

		public static string SkinShop_SKIN39 = "SKIN39";

		public static string SkinShop_SKIN40 = "SKIN40";

		public static string SkinShop_SKIN41 = "SKIN41";

		public static string SkinShop_SKIN42 = "SKIN42";

		public static string SkinShop_SKIN43 = "SKIN43";

		public static string SkinShop_SKIN44 = "SKIN44";

		public static string SkinShop_SKIN45 = "SKIN45";

		public static string SkinShop_SKIN46 = "SKIN46";

		public static string SkinShop_SKIN47 = "SKIN47";

		public static string SkinShop_SKIN48 = "SKIN48";

		public static string SkinShop_SKIN49 = "SKIN49";

		public static string SkinShop_SKIN50 = "SKIN50";

		////NeedStone
		public static string NeedStone_NeedStone1 = "NeedStone1";

		/// <summary>
		/// NeedStone holds 111 keys, NeedStone1 to NeedStone111, unbroken and without a separator.
		/// It is the last section in the class.
		/// </summary>
		public static string NeedStone_NeedStone2 = "NeedStone2";

		public static string NeedStone_NeedStone3 = "NeedStone3";

		public static string NeedStone_NeedStone4 = "NeedStone4";

		public static string NeedStone_NeedStone5 = "NeedStone5";

		public static string NeedStone_NeedStone6 = "NeedStone6";

		public static string NeedStone_NeedStone7 = "NeedStone7";

		public static string NeedStone_NeedStone8 = "NeedStone8";

		public static string NeedStone_NeedStone9 = "NeedStone9";

		public static string NeedStone_NeedStone10 = "NeedStone10";

		public static string NeedStone_NeedStone11 = "NeedStone11";

		public static string NeedStone_NeedStone12 = "NeedStone12";

		public static string NeedStone_NeedStone13 = "NeedStone13";

		public static string NeedStone_NeedStone14 = "NeedStone14";

		public static string NeedStone_NeedStone15 = "NeedStone15";

		public static string NeedStone_NeedStone16 = "NeedStone16";

		public static string NeedStone_NeedStone17 = "NeedStone17";

		public static string NeedStone_NeedStone18 = "NeedStone18";

		public static string NeedStone_NeedStone19 = "NeedStone19";

		public static string NeedStone_NeedStone20 = "NeedStone20";

		public static string NeedStone_NeedStone21 = "NeedStone21";

		public static string NeedStone_NeedStone22 = "NeedStone22";

		public static string NeedStone_NeedStone23 = "NeedStone23";

		public static string NeedStone_NeedStone24 = "NeedStone24";

		public static string NeedStone_NeedStone25 = "NeedStone25";

		public static string NeedStone_NeedStone26 = "NeedStone26";

		public static string NeedStone_NeedStone27 = "NeedStone27";

		public static string NeedStone_NeedStone28 = "NeedStone28";

		public static string NeedStone_NeedStone29 = "NeedStone29";

		public static string NeedStone_NeedStone30 = "NeedStone30";

		public static string NeedStone_NeedStone31 = "NeedStone31";

		public static string NeedStone_NeedStone32 = "NeedStone32";

		public static string NeedStone_NeedStone33 = "NeedStone33";

		public static string NeedStone_NeedStone34 = "NeedStone34";

		public static string NeedStone_NeedStone35 = "NeedStone35";

		public static string NeedStone_NeedStone36 = "NeedStone36";

		public static string NeedStone_NeedStone37 = "NeedStone37";

		public static string NeedStone_NeedStone38 = "NeedStone38";

		public static string NeedStone_NeedStone39 = "NeedStone39";

		public static string NeedStone_NeedStone40 = "NeedStone40";

		public static string NeedStone_NeedStone41 = "NeedStone41";

		public static string NeedStone_NeedStone42 = "NeedStone42";

		public static string NeedStone_NeedStone43 = "NeedStone43";

		public static string NeedStone_NeedStone44 = "NeedStone44";

		public static string NeedStone_NeedStone45 = "NeedStone45";

		public static string NeedStone_NeedStone46 = "NeedStone46";

		public static string NeedStone_NeedStone47 = "NeedStone47";

		public static string NeedStone_NeedStone48 = "NeedStone48";

		public static string NeedStone_NeedStone49 = "NeedStone49";

		public static string NeedStone_NeedStone50 = "NeedStone50";

		public static string NeedStone_NeedStone51 = "NeedStone51";

		public static string NeedStone_NeedStone52 = "NeedStone52";

		public static string NeedStone_NeedStone53 = "NeedStone53";

		public static string NeedStone_NeedStone54 = "NeedStone54";

		public static string NeedStone_NeedStone55 = "NeedStone55";

		public static string NeedStone_NeedStone56 = "NeedStone56";

		public static string NeedStone_NeedStone57 = "NeedStone57";

		public static string NeedStone_NeedStone58 = "NeedStone58";

		public static string NeedStone_NeedStone59 = "NeedStone59";

		public static string NeedStone_NeedStone60 = "NeedStone60";

		public static string NeedStone_NeedStone61 = "NeedStone61";

		public static string NeedStone_NeedStone62 = "NeedStone62";

		public static string NeedStone_NeedStone63 = "NeedStone63";

		public static string NeedStone_NeedStone64 = "NeedStone64";

		public static string NeedStone_NeedStone65 = "NeedStone65";

		public static string NeedStone_NeedStone66 = "NeedStone66";

		public static string NeedStone_NeedStone67 = "NeedStone67";

		public static string NeedStone_NeedStone68 = "NeedStone68";

		public static string NeedStone_NeedStone69 = "NeedStone69";

		public static string NeedStone_NeedStone70 = "NeedStone70";

		public static string NeedStone_NeedStone71 = "NeedStone71";

		public static string NeedStone_NeedStone72 = "NeedStone72";

		public static string NeedStone_NeedStone73 = "NeedStone73";

		public static string NeedStone_NeedStone74 = "NeedStone74";

		public static string NeedStone_NeedStone75 = "NeedStone75";

		public static string NeedStone_NeedStone76 = "NeedStone76";

		public static string NeedStone_NeedStone77 = "NeedStone77";

		public static string NeedStone_NeedStone78 = "NeedStone78";

		public static string NeedStone_NeedStone79 = "NeedStone79";

		public static string NeedStone_NeedStone80 = "NeedStone80";

		public static string NeedStone_NeedStone81 = "NeedStone81";

		public static string NeedStone_NeedStone82 = "NeedStone82";

		public static string NeedStone_NeedStone83 = "NeedStone83";

		public static string NeedStone_NeedStone84 = "NeedStone84";

		public static string NeedStone_NeedStone85 = "NeedStone85";

		public static string NeedStone_NeedStone86 = "NeedStone86";

		public static string NeedStone_NeedStone87 = "NeedStone87";

		public static string NeedStone_NeedStone88 = "NeedStone88";

		public static string NeedStone_NeedStone89 = "NeedStone89";

		public static string NeedStone_NeedStone90 = "NeedStone90";

		public static string NeedStone_NeedStone91 = "NeedStone91";

		public static string NeedStone_NeedStone92 = "NeedStone92";

		public static string NeedStone_NeedStone93 = "NeedStone93";

		public static string NeedStone_NeedStone94 = "NeedStone94";

		public static string NeedStone_NeedStone95 = "NeedStone95";

		public static string NeedStone_NeedStone96 = "NeedStone96";

		public static string NeedStone_NeedStone97 = "NeedStone97";

		public static string NeedStone_NeedStone98 = "NeedStone98";

		public static string NeedStone_NeedStone99 = "NeedStone99";

		public static string NeedStone_NeedStone100 = "NeedStone100";

		public static string NeedStone_NeedStone101 = "NeedStone101";

		public static string NeedStone_NeedStone102 = "NeedStone102";

		public static string NeedStone_NeedStone103 = "NeedStone103";

		public static string NeedStone_NeedStone104 = "NeedStone104";

		public static string NeedStone_NeedStone105 = "NeedStone105";

		public static string NeedStone_NeedStone106 = "NeedStone106";

		public static string NeedStone_NeedStone107 = "NeedStone107";

		public static string NeedStone_NeedStone108 = "NeedStone108";

		public static string NeedStone_NeedStone109 = "NeedStone109";

		public static string NeedStone_NeedStone110 = "NeedStone110";

		/// <summary>
		/// Last key in the class. A new key is one more field that keeps the naming rule: the
		/// section prefix, an underscore, and a value equal to the rest of the name. Because every
		/// value is a plain literal, no other member of this class has to change with it.
		/// </summary>
		public static string NeedStone_NeedStone111 = "NeedStone111";

	}
}
