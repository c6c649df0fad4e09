/// <summary>
/// Enumerations for menu states and a set of named places.
/// </summary>
public enum menustate{normal,harddelete,exportopen,mobilequit}
public enum allplaces
{
xx,everything,workshop,launchpad,moonbase,earthlab,spacelab,empire
}
