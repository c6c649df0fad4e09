/*
 * Global static state that other classes reach directly: a maingame reference, a pause flag, fixed
 * tuning numbers for upgrades and advancements, and text helpers. pn shortens large numbers into
 * suffixed bands, and the checks run in order, so each band only sees values that failed the
 * earlier bounds. pd turns a fraction into a whole percent. resrealname and arearealname turn
 * allres and allplaces values into display names, with a fallback string for any value they don't
 * list.
 */
using UnityEngine;

public static class values {

	/// <summary>
	/// A static reference, so it stays null until it is assigned from outside this class.
	/// </summary>
	public static maingame mm;
	
	/// <summary>
	/// Starts false, because it is a static bool that has not been set.
	/// </summary>
	public static bool textpause;
	//UPGRADE VARS
	//buffs and scalar
	public static double costscale = 1.25;
	public static double rewardbuffs = .05;
	public static double globalbuffs = .06;
	public static double areabuffs = .1;
	public static double singlebuffs = .15;
	public static double selloffbonus = .1;

	//ADVANCEMENTS
	public static double advbase = 16;
	public static double advscale = 1.0235;
	public static int advbonushour = 3;

	//1.1
	public static double bonustier = .05;

	//CALC FUNCTIONS
	//PARSE NUMBER INTO SHORT TEXT
	public static string pn(double source){
		// Below 10000 the int cast truncates toward zero, so 9999.9 shows as 9999. Every negative
		// value also lands in this branch.
		if(source < 10000){
			return 	((int)source).ToString();
		}
		else if(source < 1000000){
			// Math.Round rounds half to even by default, and ToString uses the current culture's
			// decimal separator. For example, 12345 gives 12.3k, and 999960 rounds up to 1000k.
			return System.Math.Round((source/1000),1).ToString()+"k";
		}
		else if(source < 1000000000){
			// From one million up, two decimals are kept. For example, 1234567 gives 1.23m.
			return System.Math.Round((source/1000000),2).ToString()+"m";
		}
		else if(source < 1000000000000){
			return System.Math.Round((source/1000000000),2).ToString()+"b";
		}
		else if(double.IsInfinity(source)){
			return "Max!";
		}
		else if(source < 1000000000000000){
			return System.Math.Round((source/1000000000000),2).ToString()+"t";
		}
		else if(source < 1000000000000000000){
			// Covers 1e15 up to just below 1e18. For example, 2.5e16 gives 25q.
			return System.Math.Round((source/1000000000000000),2).ToString()+"q";
		}
		else{
			// Relies on the default double text using "E+" notation at this size, e.g. 1.23456E+20
			// gives "1.23e" plus "20", so 1.23e20, and 1E+18 gives 1e18. Up to four characters
			// before the "E" are kept as they stand and are not rounded.
			string text = source.ToString();
			int plus = text.IndexOf("+");
			string mantissa = text.Substring(0,System.Math.Min(4,text.IndexOf("E")))+"e";
			// Drops everything up to and including the '+', so only the exponent digits remain for
			// ToInt16.
			text= text.Remove(0,plus+1);
			int exponent =System.Convert.ToInt16(text);
			return mantissa+exponent.ToString();
		}
	}
	//CALCULATES AS PERCENT
	public static string pd(double source){
		// Rounds half to even and adds no percent sign. For example, 0.153 gives 15 and 0.125
		// gives 12.
		return System.Math.Round(source*100,0).ToString();	
	}
	//CORLLATE INT CODE WITH REAL NAME OR AREA
	public static string resrealname(allres source){
		// Each listed allres value returns its display name straight away. Any value not listed
		// falls out of the switch and returns the fallback text.
		switch(source){
			case allres.credits:
				return "Credits";
			case allres.acredits: 			return "A. Credits";  			case allres.rivet : 			return "Simple Rivet";  			case allres.coil : 			return "Matter Zapper"; 			case allres.cesplate: 			return "Meteorillium Plate";  			case allres.spanner : 			return "Paraspatial Spanner"; 			case allres.zapper : 			return "Subspace Aeropliers"; 			case allres.fuelone : 			return "Exolevel Fuel"; 			case allres.toaster : 			return "Morphic Lathe"; 			case allres.specring : 			return "Covalent Vise"; 			case allres.light : 			return "Megaresonant Technofile"; 			case allres.bulb : 			return "Flux Isoawl"; 			case allres.bigmama : 			return "Big Mama"; 			case allres.sprocket : 			return "Sprocket"; 			case allres.littlebuster: 			return "Little Buster"; 			case allres.spacedebris: 			return "Space Debris"; 			case allres.refinery: 			return "Refinery"; 			case allres.fan: 			return "Cry-Fan"; 			case allres.proccessing: 			return "Cryptoconfigurable Filter"; 			case allres.proccessed: 			return "Nanoclamp"; 			case allres.loworbit: 			return "Low Orbit Fuel Station"; 			case allres.barrel: 			return "Cerebarrol Fuel"; 			case allres.munition: 			return "Munition"; 			case allres.mplant: 			return "Munitions Plant"; 			case allres.probe: 			return "Ultrasplint Probe"; 			case allres.debris: 			return "Ventroscope"; 			case allres.cruiser: 			return "Advanced Cruiser"; 			case allres.enriched: 			return "Rare Moon Matter"; 			case allres.nplant: 			return "Enrichment Plant"; 			case allres.pluton: 			return "Enriched Blutonium"; 			case allres.radio: 			return "Xenofuser"; 			case allres.heated: 			return "Superheated Orichalc"; 			case allres.deepdig: 			return "Maser Drill"; 			case allres.moonshard: 			return "Moonstone"; 			case allres.globex: 			return "Porter-Lantern"; 			case allres.redcoil: 			return "Nanotech Isovise"; 			case allres.advstation: 			return "Advanced Research Station"; 			case allres.deut: 			return "Octiron"; 			case allres.esl: 			return "Earth-Science Laboratory"; 			case allres.bulb2: 			return "Nucleomagnetizer"; 			case allres.spudlab: 			return "S.P.U.D Center"; 			case allres.radiator: 			return "Dynagetic Varifile"; 			case allres.batterbuilder: 			return "EXergizer Inc."; 			case allres.battery: 			return "EXergizer Battery"; 			case allres.bern: 			return "BERN Research Center"; 			case allres.fcapac: 			return "Dlux Capacitor"; 			case allres.borad: 			return "B.O.R.A.D"; 			case allres.circuit: 			return "PDA Circuit"; 			case allres.basa: 			return "BASA Space Center"; 			case allres.orange: 			return "Gyrolathe"; 			case allres.sunprobe: 			return "Solar Probe"; 			case allres.solarmass: 			return "Captured Solar Mass"; 			case allres.rover: 			return "Long Range Rover"; 			case allres.rarerock: 			return "Wishalloy Ore"; 			case allres.bigbuster: 			return "Big Buster"; 			case allres.retrieved: 			return "Retrieved Technology"; 			case allres.ultraprobe: 			return "Blackhole Seeker"; 		 			case allres.nugget: 			return "Blackhole Nougat"; 			case allres.negotiator: 			return "The Negotiator MKX"; 			case allres.borrowed: 			return "Borrowed Diode"; 			case allres.deeplens: 			return "Deepspace Resource Hunter"; 			case allres.brads:  			return "Jar full of ATOMS";  			case allres.vonb: 			return "Von Braun Multistage Rocket"; 			case allres.heart: 			return "Hopes of Humanity";  			case allres.school: 			return "Youth Indoctrination Center";  			case allres.pupil: 			return "Loyal Student";  			case allres.gov: 			return "Jolly Adult Realignment Office"; 			case allres.cit: 			return "Ardent Citizen"; 			case allres.army: 			return "Happy Soldier Creation Station"; 			case allres.soldier: 			return "Devoted Soldier"; 			case allres.weapons: 			return "X17 Advanced Weapon and Training Facility"; 			case allres.aircraft: 			return "Intergalactic Reaver"; 			case allres.spaceport: 			return "Spaceport";  			case allres.fleet: 			return "Fleet Carrier"; 			}
		return "Could not find";
	}
	public static string arearealname(allplaces source){
		// Names for the listed allplaces values. Any other value returns "eorr".
		switch(source){
			case allplaces.workshop:
				return "Workshop";
			case allplaces.launchpad:  			return "Launchpad";  			case allplaces.moonbase: 			return "Moon Base"; 			case allplaces.earthlab: 			return "Earth Lab"; 			case allplaces.spacelab: 			return "Space Lab"; 			case allplaces.empire: 			return "Empire"; 			}
		return "eorr";
	}
}
