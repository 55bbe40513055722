using UnityEngine;

/// <summary>
/// This Topic used for passing a Int paramater
/// </summary>

[CreateAssetMenu(fileName = "IntParamTopic", menuName = "Topic/1 Param Topic/Int", order = 1)]
public class IntTopic: TopicBase<int>
{
}
