// Stand-in for the PowerPoint and Office core COM interop types (a host program that cannot run
// here). Only the members WorshipTime calls, as interfaces and enums so the code compiles; Mono
// cannot activate COM, so at run time the program takes its LibreOffice path instead.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse = 0, msoTrue = -1 }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;

    public enum PpSlideShowState { ppSlideShowRunning = 1, ppSlideShowPaused = 2, ppSlideShowBlackScreen = 3, ppSlideShowWhiteScreen = 4, ppSlideShowDone = 5 }
    public enum PpMediaType { ppMediaTypeMixed = -2, ppMediaTypeOther = 1, ppMediaTypeSound = 2, ppMediaTypeMovie = 3 }

    public interface Application { Presentations Presentations { get; } SlideShowWindows SlideShowWindows { get; } }
    public interface Presentations { Presentation Open(string fileName, MsoTriState readOnly, MsoTriState untitled, MsoTriState withWindow); }
    public interface Presentation
    {
        SlideShowSettings SlideShowSettings { get; }
        SlideShowWindow SlideShowWindow { get; }
        Slides Slides { get; }
        void Close();
        void Save();
    }
    public interface SlideShowSettings { MsoTriState ShowPresenterView { get; set; } SlideShowWindow Run(); }
    public interface SlideShowWindows { SlideShowWindow this[int index] { get; } }
    public interface SlideShowWindow { SlideShowView View { get; } void Activate(); }
    public interface SlideShowView
    {
        Application Application { get; }
        PpSlideShowState State { get; set; }
        void Next();
        void Previous();
        void GotoSlide(int index, MsoTriState resetSlide);
    }
    public interface Slides : System.Collections.IEnumerable { }
    public interface Slide { Shapes Shapes { get; } }
    public interface Shapes : System.Collections.IEnumerable { }
    public interface Shape { PpMediaType MediaType { get; } AnimationSettings AnimationSettings { get; } MediaFormat MediaFormat { get; } }
    public interface AnimationSettings { PlaySettings PlaySettings { get; } }
    public interface PlaySettings { MsoTriState RewindMovie { get; set; } MsoTriState PlayOnEntry { get; set; } }
    public interface MediaFormat { }
}
