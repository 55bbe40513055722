/*
 * Sends a parameterless CommandWinInstancely to the default Quantum game when invoked.
 */
using Quantum;

public class QTCommandWinInstancely : QTSendCommandNoParamBase<CommandWinInstancely>
{
}
