namespace FreeAudioCDBurner {
    
    public partial class Main : AlnoZa.BurnUtils.BurnMain {
    }
}
