// Stand-in for the HWP automation interop (HwpObjectLib): the interfaces, with only the members the project calls.
using System;
using System.Runtime.InteropServices;

namespace HwpObjectLib
{
    public interface IHwpObject
    {
        bool Open(string filename, string Format, string arg);
        bool SaveAs(string Path, string Format);
        void Clear(object option);
        void Run(string ActID);
        object GetTextFile(string Format, string option);
        void SetTextFile(object data, string Format, string option);
        bool MovePos(object moveID, object Para = null, object pos = null);
        object CreateAction(string actidstr);
        void SetMessageBoxMode(int Mode);
        void InsertPicture(string Path, object Embedded, object sizeoption, object Reverse, object watermark, object Effect, object Width, object Height);
        void SetTitleName(string Title);
        bool RegisterModule(string ModuleType, object ModuleData);
        void Quit();
        string Version { get; }
        IXHwpWindows XHwpWindows { get; }
        void GetPos(out int List, out int Para, out int pos);
        bool SetPos(int List, int Para, int pos);
        bool SelectText(int spara, int spos, int epara, int epos);
        bool GetSelectedPos(out int slist, out int spara, out int spos, out int elist, out int epara, out int epos);
        bool InitScan(object option, object Range, object spara, object spos, object epara, object epos);
        int GetText(out string Text);
        void ReleaseScan();
        void PutFieldText(string Field, object Text);
        bool MoveToField(string Field, bool Text, bool start, bool select);
        IDHwpCtrlCode HeadCtrl { get; }
        bool DeleteCtrl(IDHwpCtrlCode ctrl);
        bool SetPrivateInfoPassword(string Password);
    }

    [ComImport, Guid("2291CF00-64A1-4877-A9B4-68CFE89612D6"), CoClass(typeof(HwpObjectClass))]
    public interface HwpObject : IHwpObject { }

    public interface IXHwpWindows { IXHwpWindow Active_XHwpWindow { get; } }

    public interface IXHwpWindow
    {
        int Visible { set; }
        int Width { set; }
        int Height { set; }
        uint WindowStyle { get; set; }
    }

    public interface IDHwpAction
    {
        object CreateSet();
        void GetDefault(object param);
        bool Execute(object param);
    }

    public interface IDHwpParameterSet
    {
        void SetItem(string itemid, object value);
        object Item(string itemid);
    }

    public interface IDHwpCtrlCode
    {
        string CtrlID { get; }
        IDHwpCtrlCode Next { get; }
    }
}
