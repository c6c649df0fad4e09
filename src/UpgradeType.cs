/// <summary>
/// Enumerations classifying upgrade kinds and their specific effect targets.
/// </summary>
public enum upgradetype { normal, areabuff, globalcost, globalspeed, globaloutput}
public enum upgradeveryspec { none,speed,totalcost,allpower}
