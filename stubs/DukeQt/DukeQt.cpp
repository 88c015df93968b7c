// Stand-in for the licence library DukeQt.dll (the dongle and licence-server client) that the Design Forms
// programs call through P/Invoke (User.exe.config maps DukeQt.dll to libDukeQt.so). It ALWAYS refuses:
// the licence server does not start, no module is available, no staging argument is taken. No key,
// setting or argument changes that.
extern "C"
{
    int StartLicenceSimple() { return 0; }
    int IsModuleAvailable(int featureId) { (void)featureId; return 0; }
    void ReleaseLicence() { }
    int TestAndSetStagingEnvironment(const char* arg) { (void)arg; return 0; }
}
