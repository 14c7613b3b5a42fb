// Stand-in for the ad SDK's Java class com.torvilio.sdk.android.AdRequest and its enums.
using System.Linq;
using Java.Interop;

namespace com.torvilio.sdk.android
{
    /// <summary>java.lang.Enum: name, ordinal, valueOf by exact name.</summary>
    [JniTypeSignature("java/lang/Enum")]
    public abstract class JavaEnum
    {
        readonly string constant;
        readonly int position;

        protected JavaEnum(string name, int ordinal) { constant = name; position = ordinal; }

        /// <summary>
        /// This stub gives only name, ordinal and toString; unlike java.lang.Enum it has no
        /// compareTo or getDeclaringClass.
        /// </summary>
        public string name() => constant;
        public int ordinal() => position;
        public override string ToString() => constant;

        /// <summary>
        /// A null name matches no constant here and so throws IllegalArgumentException, whereas
        /// Java's Enum.valueOf throws NullPointerException for a null name.
        /// </summary>
        protected static T ValueOf<T>(T[] all, string name) where T : JavaEnum
            => all.FirstOrDefault(v => v.constant == name)
               ?? throw new Java.Lang.IllegalArgumentException("No enum constant " + typeof(T).FullName.Replace('+', '.') + "." + name);
    }

    [JniTypeSignature("com/torvilio/sdk/android/AdRequest")]
    public class AdRequest
    {
        int ageValue, yearValue;
        bool testAds;
        string keywordsValue, mediatorValue, sdkTypeValue;
        Gender genderValue;
        MaritalStatus maritalValue;

        public AdRequest() { }

        public AdRequest age(int v) { ageValue = v; return this; }
        public AdRequest gender(Gender v) { genderValue = v; return this; }
        public AdRequest keywords(string v) { keywordsValue = v; return this; }
        public AdRequest maritalStatus(MaritalStatus v) { maritalValue = v; return this; }
        public AdRequest mediator(string v) { mediatorValue = v; return this; }
        public AdRequest sdkType(string v) { sdkTypeValue = v; return this; }
        public AdRequest useTestAds(bool v) { testAds = v; return this; }
        public AdRequest yearOfBirth(int v) { yearValue = v; return this; }

        public int getAge() => ageValue;
        public Gender getGender() => genderValue;
        public string getKeywords() => keywordsValue;
        public MaritalStatus getMaritalStatus() => maritalValue;
        public string getMediator() => mediatorValue;
        public string getSdkType() => sdkTypeValue;
        public bool isUseTestAds() => testAds;
        public int getYearOfBirth() => yearValue;

        [JniTypeSignature("com/torvilio/sdk/android/AdRequest$Gender")]
        public sealed class Gender : JavaEnum
        {
            public static readonly Gender MALE = new Gender("MALE", 0), FEMALE = new Gender("FEMALE", 1),
                OTHER = new Gender("OTHER", 2), UNKNOWN = new Gender("UNKNOWN", 3);
            static readonly Gender[] all = { MALE, FEMALE, OTHER, UNKNOWN };
            Gender(string n, int o) : base(n, o) { }
            public static Gender[] values() => (Gender[])all.Clone();
            public static Gender valueOf(string name) => ValueOf(all, name);
        }

        [JniTypeSignature("com/torvilio/sdk/android/AdRequest$MaritalStatus")]
        public sealed class MaritalStatus : JavaEnum
        {
            public static readonly MaritalStatus SINGLE = new MaritalStatus("SINGLE", 0), MARRIED = new MaritalStatus("MARRIED", 1),
                LIVING_COMMON = new MaritalStatus("LIVING_COMMON", 2), DIVORCED = new MaritalStatus("DIVORCED", 3),
                WIDOWED = new MaritalStatus("WIDOWED", 4), UNKNOWN = new MaritalStatus("UNKNOWN", 5);
            static readonly MaritalStatus[] all = { SINGLE, MARRIED, LIVING_COMMON, DIVORCED, WIDOWED, UNKNOWN };
            MaritalStatus(string n, int o) : base(n, o) { }
            public static MaritalStatus[] values() => (MaritalStatus[])all.Clone();
            public static MaritalStatus valueOf(string name) => ValueOf(all, name);
        }
    }

    [JniTypeSignature("com/torvilio/sdk/android/TorvilioAdError")]
    public sealed class TorvilioAdError : JavaEnum
    {
        public static readonly TorvilioAdError NO_FILL = new TorvilioAdError("NO_FILL", 0),
            NETWORK_ERROR = new TorvilioAdError("NETWORK_ERROR", 1), SERVER_ERROR = new TorvilioAdError("SERVER_ERROR", 2),
            DEVELOPER_ERROR = new TorvilioAdError("DEVELOPER_ERROR", 3), INTERNAL_ERROR = new TorvilioAdError("INTERNAL_ERROR", 4),
            UNSPECIFIED = new TorvilioAdError("UNSPECIFIED", 5);
        static readonly TorvilioAdError[] all = { NO_FILL, NETWORK_ERROR, SERVER_ERROR, DEVELOPER_ERROR, INTERNAL_ERROR, UNSPECIFIED };
        TorvilioAdError(string n, int o) : base(n, o) { }
        public static TorvilioAdError[] values() => (TorvilioAdError[])all.Clone();
        public static TorvilioAdError valueOf(string name) => ValueOf(all, name);
    }

    [JniTypeSignature("com/torvilio/sdk/android/Torvilio")]
    public abstract class Torvilio
    {
        public static string getVersion() => "3.0.5";
    }
}
