// Stand-in for the Android platform: framework resource ids (android.R) and manifest permission names.
namespace Android
{
    /// <summary>
    /// This stub defines only a handful of the framework's resource ids, while the platform's
    /// Android.Resource holds many more.
    /// </summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int List = 0x0102000a;
            public const int Text1 = 0x01020014;
            public const int Title = 0x01020016;
        }

        public sealed class Layout
        {
            public const int SimpleSpinnerItem = 0x01090008;
            public const int SimpleSpinnerDropDownItem = 0x01090009;
        }

        public sealed class String
        {
            public const int Cancel = 0x01040000;
            public const int No = 0x01040009;
            public const int Ok = 0x0104000a;
            public const int Yes = 0x01040013;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
