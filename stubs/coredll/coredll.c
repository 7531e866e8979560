/* Stand-in for the device's coredll.dll: the one function the running program calls.
   The soft input panel (on-screen keyboard of the device) does not exist here, so the call does nothing.
   Built by 001_PocketSeller's build as libcoredll.so beside the exe. */
void SipShowIM(unsigned int flags)
{
}
