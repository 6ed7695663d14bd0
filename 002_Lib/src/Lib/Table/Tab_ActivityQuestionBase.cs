/// <summary>A row of the ActivityQuestionBase table.</summary>
public class Tab_ActivityQuestionBase : TabRow
{
}
