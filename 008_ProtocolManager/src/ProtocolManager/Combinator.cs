/*
 * Drives a combiner's relays through an XProtocol to put controller outputs S1 to S6 into a chosen
 * series or parallel arrangement. The constructor reads parameter 0 over the broadcast address,
 * makes that value the protocol address, and requests the disconnected state. SwitchCombi first
 * returns to the disconnected state and then replays a fixed sequence of CombiSwitchesConnectRelay
 * calls, each taking a relay index and a value. Some sequences pause for 40 ms, so the order of
 * calls matters and the calling thread blocks during the pauses.
 */
using System.Threading;

using VenusTelemDef;

namespace ProtocolManager
{
    /// <summary>
    /// Combiner Switches controller class
    /// </summary>
    /// <remarks>
    /// Use this class to set the combiner state (i.e. to set release switches state) 
    /// to allow PWR control per controller (S1..S6).
    /// You should initialize XProtocol address to repeater address by:
    /// alocate XProtocol ( make sure you send serial number 
    /// connect SW to the PS
    /// and to Rackstar S1
    /// .SetAddr(uint Addr);
    /// .SetAddr(any other device plugged to the combiner);
    /// send some command to repeater directly
    /// init Combinator
    /// look at Comm sample for more info.
    /// </remarks>
    public class Combinator
    {
        /// <summary>
        /// This is a shared reference, so the SetAddr calls in the constructor change the address
        /// for every other user of the same XProtocol instance.
        /// </summary>
        protected XProtocol m_Protocol;

        public Combinator(XProtocol Protocol)
        {
            m_Protocol = Protocol;
            m_Protocol.SetAddr(SpecialIds.PROT_BROADCAST_ADDR);
            // The GetParam(0) read is sent while the address is the broadcast value. Whatever it
            // returns becomes the address for every later command.
            m_Protocol.SetAddr(m_Protocol.GetParam(0));
            // Leaves the combiner in a known state before any SwitchCombi call for another state.
            SwitchCombi(CombiState.Disconnect_all);
        }

        /// <summary>
        /// Every state other than Disconnect_all first recurses once into Disconnect_all, which
        /// only calls CombiDisconnectAll and cannot recurse again. Each sequence below therefore
        /// starts from the disconnected state. Example: SwitchCombi(S2) sends CombiDisconnectAll,
        /// then relay 0 with 0, relay 1 with 0 and relay 7 with 1.
        /// </summary>
        public void SwitchCombi(CombiState CombiState)
        {
            if (CombiState != CombiState.Disconnect_all)
                SwitchCombi(CombiState.Disconnect_all);
            switch (CombiState)
            {
                // Relays 0 and 1 go to 0, and relay 7 is set and then released with 40 ms gaps
                // before relay 6 ends at 1. The two longer S1_S2 cases below replay this same
                // opening and add steps after it.
                case CombiState.S1_S2:
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);                    //Disconnect s1         comb_rel(0,0)           comb_rel_ctrl(0,[0])
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);                    //disconnect s2         comb_rel(1,0)           comb_rel_ctrl(0,[0|1])
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);     //Deliver to SN s2      comb_rel(7,1)           comb_rel_ctrl(0,[0|1])        
                    Thread.Sleep(40);   //wait 40 mSec (something like one cycle))
                    // Relay 7 is released through CombiSwitchesDisconnectRelay with the same (7,
                    // 1) pair that set it, not through CombiSwitchesConnectRelay(7, 0).
                    m_Protocol.CombiSwitchesDisconnectRelay(7, 1);  //disconnect deliver to sn  comb_rel(7,0)           comb_rel_ctrl(0,[0|1])        
                    Thread.Sleep(40);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);     //Deliver to RS      s2     comb_rel(6,1)           comb_rel_ctrl(0,[0|1])        
                    break;
                // After the S1_S2 opening, relay 4 goes to 1, relay 7 to 0 and relay 1 to 1. Relay
                // 1 therefore ends at 1 even though the sequence first set it to 0.
                case CombiState.S1_S2_Parallel_S3_S4:
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);                    //Disconnect s1         comb_rel(0,0)           comb_rel_ctrl(0,[0])
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);                    //disconnect s2         comb_rel(1,0)           comb_rel_ctrl(0,[0|1])
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);     //Deliver to SN s2      comb_rel(7,1)           comb_rel_ctrl(0,[0|1])        
                    Thread.Sleep(40);   //wait 40 mSec (something like one cycle))
                    m_Protocol.CombiSwitchesDisconnectRelay(7, 1);  //disconnect deliver to sn  comb_rel(7,0)           comb_rel_ctrl(0,[0|1])        
                    Thread.Sleep(40);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);     //Deliver to RS      s2     comb_rel(6,1)           comb_rel_ctrl(0,[0|1])        
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);                    //connect S4 to RS        comb_rel(4,1)           comb_rel_ctrl(0,[0|1|2])
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);     //connect S4 to SN      comb_rel(7,0)           comb_rel_ctrl(0,0)
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);                    //Connect parallel S3  (deliver to RS)           comb_rel(1,1)           comb_rel_ctrl(0,1)
                    break;
                // Same steps as S1_S2_Parallel_S3_S4, then relays 2 and 0 go to 1. Relay 0
                // therefore ends at 1 although the sequence begins by setting it to 0.
                case CombiState.S1_S2_Parallel_S3_S4_Parallel_S5_S6:
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);
                    Thread.Sleep(40);
                    m_Protocol.CombiSwitchesDisconnectRelay(7, 1);
                    Thread.Sleep(40);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(0, 1);
                    break;
                // Every S2_* case below shares this three-step opening (0 to 0, 1 to 0, 7 to 1).
                // Only S2_Parallel_S4_Parallel_S5_S6 pauses among them.
                case CombiState.S2:
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);                    //comb_rel_ctrl([0],0)    + comb_connect_relay(0,0)
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);                    //comb_rel_ctrl([0,1],0)    + comb_connect_relay(1,0)
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);     //comb_rel_ctrl([0,1], 0|1) + comb_connect_relay(7,1)    
                    break;
                // Adds relay 5, then relay 7 back to 0 and relay 1 to 1.
                // S2_Parallel_S4_Parallel_S6 repeats these steps and finishes with relays 3 and 0
                // at 1.
                case CombiState.S2_Parallel_S4:
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);                    //comb_rel_ctrl([0],0)    + comb_connect_relay(0,0)
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);                    //comb_rel_ctrl([0,1],0)    + comb_connect_relay(1,0)
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);     //comb_rel_ctrl([0,1],1) + comb_connect_relay(7,1)
                    m_Protocol.CombiSwitchesConnectRelay(5, 1);                    //comb_rel_ctrl([0,1],[0|1])+comb_connect_relay(5,1)
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);     //comb_rel_ctrl(0, 0)     + comb_connect_relay(7,0)
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);                    //comb_rel_ctrl(0, 1)     + comb_connect_relay(1,1)
                    break;
                case CombiState.S2_Parallel_S4_Parallel_S6:
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);                    //comb_rel_ctrl([0],0)    + comb_connect_relay(0,0)
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);                    //comb_rel_ctrl([0,1],0)    + comb_connect_relay(1,0)
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);     //comb_rel_ctrl([0,1],1)    + comb_connect_relay(7,1)
                    m_Protocol.CombiSwitchesConnectRelay(5, 1);                    //comb_rel_ctrl([0,1],[0|1])+ comb_connect_relay(5,1)
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);     //comb_rel_ctrl(0, 0)     + comb_connect_relay(7,0)
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);                    //comb_rel_ctrl(0, 1)     + comb_connect_relay(1,1)
                    m_Protocol.CombiSwitchesConnectRelay(3, 1);                    //comb_rel_ctrl( 0 | 1 ,0 or 1 ) + comb_connect_relay(3,1)
                    m_Protocol.CombiSwitchesConnectRelay(0, 1);                    //comb_rel_ctrl( 0 ,0) + comb_connect_relay(0,1)
                    break;
                // The S2 opening is followed directly by relays 2 and 0 at 1, the same tail that
                // S1_S2_Parallel_S3_S4_Parallel_S5_S6 ends with.
                case CombiState.S2_Parallel_S5_S6:
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(0, 1);
                    break;
                // Sets relays 3 and 0, waits 40 ms, then releases relay 3 with
                // CombiSwitchesDisconnectRelay(3, 1). It then adds relays 2 and 5, clears 7 and
                // sets 1. Unlike S2_Parallel_S4_Parallel_S6, relay 3 is pulsed here rather than
                // left at 1.
                case CombiState.S2_Parallel_S4_Parallel_S5_S6:  
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);                    //comb_rel_ctrl([ 0 ],0)              + comb_connect_relay(0,0)
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);                    //comb_rel_ctrl([ 0 ,1],0)              + comb_connect_relay(1,0)
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);     //comb_rel_ctrl([ 0 ,1],1)              + comb_connect_relay(7,1)
                    m_Protocol.CombiSwitchesConnectRelay(3, 1);                    //comb_rel_ctrl([ 0 ,1],[ 0 | 1 ])  + comb_connect_relay(3,1)
                    m_Protocol.CombiSwitchesConnectRelay(0, 1);
                    Thread.Sleep(40);
                    m_Protocol.CombiSwitchesDisconnectRelay(3, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(5, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    break;
                // Matches the S1_S2_Parallel_S3_S4_Parallel_S5_S6 sequence without its 40 ms relay
                // 7 pulse and without the relay 6 step.
                case CombiState.S2_Parallel_S3_S4_Parallel_S5_S6:
                    m_Protocol.CombiSwitchesConnectRelay(0, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 0);
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(0, 1);
                    break;
                // Every S5_S6_* case opens with relay 2 set to 1 and then straight to 0, followed
                // by relay 4 at 1. None of them clear relays 0 or 1 first, so they start from the
                // disconnected state left by the recursive call.
                case CombiState.S5_S6_S3:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(6, 0);
                    break;
                // After the shared opening, relay 7 goes to 0 and relay 1 to 1. The S4_S2 and
                // S4_S1_S2 variants below instead follow 7 to 0 with relay 3 to 0. Those two
                // differ only in the last relay set to 1: 7 for S2 and 6 for S1_S2.
                case CombiState.S5_S6_S3_S4:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    break;
                case CombiState.S5_S6_S3_S4_S2:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);
                    m_Protocol.CombiSwitchesConnectRelay(3, 0);
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);
                    break;
                case CombiState.S5_S6_S3_S4_S1_S2:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);
                    m_Protocol.CombiSwitchesConnectRelay(3, 0);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);
                    break;
                // Continues from the S5_S6_S3 steps by clearing relay 4 and then setting relay 7,
                // while the S1_S2 twin sets relay 6 instead. In each S2 and S1_S2 pair below, the
                // S1_S2 ending uses relay 6 where the S2 ending uses relay 7.
                case CombiState.S5_S6_S3_Parallel_S2:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(6, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 0);
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);
                    break;
                case CombiState.S5_S6_S3_Parallel_S1_S2:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(6, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 0);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);
                    break;
                // Differs from S5_S6_S3_Parallel_S1_S2 by clearing relays 5 and 3, instead of
                // relay 4, before the final relay 6.
                case CombiState.S5_S6_S3_Parallel_S4_S1_S2:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(6, 0);

                    m_Protocol.CombiSwitchesConnectRelay(5, 0);
                    m_Protocol.CombiSwitchesConnectRelay(3, 0);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);
                    break;
                // Builds S5_S6_S3_S4 (7 to 0, 1 to 1), then clears relay 4 and ends with relay 7,
                // or with relay 6 in the S1_S2 twin.
                case CombiState.S5_S6_S3_S4_Parallel_S2:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    m_Protocol.CombiSwitchesConnectRelay(4, 0);
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);
                    break;
                case CombiState.S5_S6_S3_S4_Parallel_S1_S2:
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 0);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    m_Protocol.CombiSwitchesConnectRelay(4, 0);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);
                    break;
                // Sets one group of relays to 1 and then a second group to 0. Relays 1 and 4
                // appear in both groups, so the later 0 leaves them at 0, and swapping the two
                // groups would change the final state.
                case CombiState.S6_Parallel_S3_Parallel_S4_Parallel_S2:
                    m_Protocol.CombiSwitchesConnectRelay(0, 1);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    m_Protocol.CombiSwitchesConnectRelay(3, 1);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(7, 1);

                    m_Protocol.CombiSwitchesConnectRelay(1, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 0);
                    m_Protocol.CombiSwitchesConnectRelay(5, 0);
                    m_Protocol.CombiSwitchesConnectRelay(6, 0);
                    break;
                case CombiState.S6_Parallel_S3_Parallel_S4_Parallel_S1_S2:
                    m_Protocol.CombiSwitchesConnectRelay(0, 1);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    m_Protocol.CombiSwitchesConnectRelay(3, 1);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);

                    m_Protocol.CombiSwitchesConnectRelay(1, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 0);
                    m_Protocol.CombiSwitchesConnectRelay(5, 0);
                    m_Protocol.CombiSwitchesConnectRelay(6, 0);
                    break;
                // Uses the same two-group pattern as S6_Parallel_S3_Parallel_S4_Parallel_S1_S2,
                // with relay 2 in place of 3. Relay 6 is set to 1 in the first group and to 0 in
                // the second, as in that case.
                case CombiState.S5_S6_Parallel_S3_Parallel_S4_Parallel_S1_S2:
                    m_Protocol.CombiSwitchesConnectRelay(0, 1);
                    m_Protocol.CombiSwitchesConnectRelay(1, 1);
                    m_Protocol.CombiSwitchesConnectRelay(2, 1);
                    m_Protocol.CombiSwitchesConnectRelay(4, 1);
                    m_Protocol.CombiSwitchesConnectRelay(6, 1);

                    m_Protocol.CombiSwitchesConnectRelay(1, 0);
                    m_Protocol.CombiSwitchesConnectRelay(4, 0);
                    m_Protocol.CombiSwitchesConnectRelay(5, 0);
                    m_Protocol.CombiSwitchesConnectRelay(6, 0);
                    break;
                // Sends a single CombiDisconnectAll and makes no recursive call, which ends the
                // recursion started at the top.
                case CombiState.Disconnect_all:
                    m_Protocol.CombiDisconnectAll();
                    break;
                // Any other CombiState value sends nothing here, yet still leaves the combiner
                // disconnected because of the Disconnect_all step done first.
                default:
                    break;
            }
        }
    }
}
