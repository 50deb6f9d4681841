// Stands for R: the resource ids of Resources/, kept in step with the layouts and drawables by
// hand, as aapt would write them.
namespace SelectSMS
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int dis_on = 0x7f020000;
			public const int list_on = 0x7f020001;
			public const int n1_on = 0x7f020002;
			public const int n2_on = 0x7f020003;
			public const int n3_on = 0x7f020004;
			public const int n4_on = 0x7f020005;
			public const int n5_on = 0x7f020006;
			public const int n6_on = 0x7f020007;
			public const int no_on = 0x7f020008;
			public const int off_on = 0x7f020009;
			public const int ok1_on = 0x7f02000a;
			public const int ok2_on = 0x7f02000b;
			public const int on_on = 0x7f02000c;
			public const int ontot_on = 0x7f02000d;
			public const int p1_on = 0x7f02000e;
			public const int p2_on = 0x7f02000f;
			public const int sim_on = 0x7f020010;
			public const int ta_on = 0x7f020011;
			public const int unk_on = 0x7f020012;
		}

		public partial class Id
		{
			public const int button_impostazioni = 0x7f050000;
			public const int button_reset = 0x7f050001;
			public const int button_salva = 0x7f050002;
			public const int gridview = 0x7f050003;
			public const int imvIcon = 0x7f050004;
			public const int listIcone = 0x7f050005;
			public const int nIcon = 0x7f050006;
			public const int skbImage = 0x7f050007;
			public const int spnImpianti = 0x7f050008;
			public const int spnImpianto = 0x7f050009;
			public const int spnModello = 0x7f05000a;
			public const int stcAbilitato = 0x7f05000b;
			public const int stcEnabled = 0x7f05000c;
			public const int stcPassword = 0x7f05000d;
			public const int textNomeArea = 0x7f05000e;
			public const int textNomeImpianto = 0x7f05000f;
			public const int textNumeroSim = 0x7f050010;
			public const int textPassword = 0x7f050011;
			public const int textSms = 0x7f050012;
			public const int textTitle1 = 0x7f050013;
			public const int textTitle2 = 0x7f050014;
		}

		public partial class Layout
		{
			public const int IconLayout = 0x7f030000;
			public const int Main = 0x7f030001;
			public const int Settings = 0x7f030002;
		}
	}
}
