namespace FreeAudioCDBurner {
    
    public partial class Main : DVDVideoSoft.BurnUtils.BurnMain {
    }
}
