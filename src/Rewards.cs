/// <summary>
/// Enumerations for what a reward requires and what it grants.
/// </summary>
public enum rewardreq {specresource,allresource,building,soldoff}
public enum rewardtype {singleresource,area,allresource,discount,resetbonus,soldoffbonus}
