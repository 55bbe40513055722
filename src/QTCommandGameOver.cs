/*
 * Sends a parameterless CommandGameOver to the default Quantum game when invoked.
 */
using Quantum;

public class QTCommandGameOver : QTSendCommandNoParamBase<CommandGameOver>
{
    
}
