/// <summary>A row of the ParamCollectionPublic table.</summary>
public class Tab_ParamCollectionPublic : TabRow
{
}
