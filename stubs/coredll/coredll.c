/* Stand-in for the device's coredll.dll: the one function the running program calls.
   The soft input panel (on-screen keyboard of the device) does not exist here, so the call only
   remembers what was asked. Built by 001_PocketSeller's build as libcoredll.so beside the exe. */
static unsigned int sip_flags;

void SipShowIM(unsigned int flags)
{
    sip_flags = flags;
}
