using UnityEngine;

/// <summary>
/// This Topic used for passing 3 Int paramater
/// </summary>

[CreateAssetMenu(fileName = "IntIntIntParamTopic", menuName = "Topic/3 Params Topic/Int Int Int", order = 3)]
public class IntIntIntTopic : TopicBase<int, int, int>
{
}
