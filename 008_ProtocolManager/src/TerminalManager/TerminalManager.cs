/*
 * Gives the handler signature for terminal update events: sender plus TerminalUpdateEventArgs.
 */
namespace TerminalManager
{

    public delegate void TerminalUpdateEventHandler(System.Object Sender, TerminalUpdateEventArgs e);

}
