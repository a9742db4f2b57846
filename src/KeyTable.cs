/*
 * Holds 215 read-only ValueSlot instances, each built from a signed 32-bit number and a small
 * second number, plus one mutable enabled flag reached through GetEnabled and SetEnabled. The
 * slots are public fields that are set only in the constructor, so a KeyTable is filled as soon as
 * it exists and its slot references cannot be replaced afterwards.
 */
using System.Security.Cryptography;

/// <summary>
/// No method here reads the slots; callers reach them by field name, so renaming or removing a slot
/// changes what other code can see.
/// </summary>
internal sealed class KeyTable
{
    /// <summary>
    /// Slot fields are declared in numeric order, while the constructor assigns them in a different
    /// order.
    /// </summary>
    public readonly ValueSlot Slot001;

    public readonly ValueSlot Slot002;

    public readonly ValueSlot Slot003;

    public readonly ValueSlot Slot004;

    public readonly ValueSlot Slot005;

    public readonly ValueSlot Slot006;

    public readonly ValueSlot Slot007;

    public readonly ValueSlot Slot008;

    public readonly ValueSlot Slot009;

    public readonly ValueSlot Slot010;

    public readonly ValueSlot Slot011;

    public readonly ValueSlot Slot012;

    public readonly ValueSlot Slot013;

    public readonly ValueSlot Slot014;

    public readonly ValueSlot Slot015;

    public readonly ValueSlot Slot016;

    public readonly ValueSlot Slot017;

    public readonly ValueSlot Slot018;

    public readonly ValueSlot Slot019;

    public readonly ValueSlot Slot020;

    public readonly ValueSlot Slot021;

    public readonly ValueSlot Slot022;

    public readonly ValueSlot Slot023;

    public readonly ValueSlot Slot024;

    public readonly ValueSlot Slot025;

    public readonly ValueSlot Slot026;

    public readonly ValueSlot Slot027;

    public readonly ValueSlot Slot028;

    public readonly ValueSlot Slot029;

    public readonly ValueSlot Slot030;

    public readonly ValueSlot Slot031;

    public readonly ValueSlot Slot032;

    public readonly ValueSlot Slot033;

    public readonly ValueSlot Slot034;

    public readonly ValueSlot Slot035;

    public readonly ValueSlot Slot036;

    public readonly ValueSlot Slot037;

    public readonly ValueSlot Slot038;

    public readonly ValueSlot Slot039;

    public readonly ValueSlot Slot040;

    public readonly ValueSlot Slot041;

    public readonly ValueSlot Slot042;

    public readonly ValueSlot Slot043;

    public readonly ValueSlot Slot044;

    public readonly ValueSlot Slot045;

    public readonly ValueSlot Slot046;

    public readonly ValueSlot Slot047;

    public readonly ValueSlot Slot048;

    public readonly ValueSlot Slot049;

    public readonly ValueSlot Slot050;

    public readonly ValueSlot Slot051;

    public readonly ValueSlot Slot052;

    public readonly ValueSlot Slot053;

    public readonly ValueSlot Slot054;

    public readonly ValueSlot Slot055;

    public readonly ValueSlot Slot056;

    public readonly ValueSlot Slot057;

    public readonly ValueSlot Slot058;

    public readonly ValueSlot Slot059;

    public readonly ValueSlot Slot060;

    public readonly ValueSlot Slot061;

    public readonly ValueSlot Slot062;

    public readonly ValueSlot Slot063;

    public readonly ValueSlot Slot064;

    public readonly ValueSlot Slot065;

    public readonly ValueSlot Slot066;

    public readonly ValueSlot Slot067;

    public readonly ValueSlot Slot068;

    public readonly ValueSlot Slot069;

    public readonly ValueSlot Slot070;

    public readonly ValueSlot Slot071;

    public readonly ValueSlot Slot072;

    public readonly ValueSlot Slot073;

    public readonly ValueSlot Slot074;

    public readonly ValueSlot Slot075;

    public readonly ValueSlot Slot076;

    public readonly ValueSlot Slot077;

    public readonly ValueSlot Slot078;

    public readonly ValueSlot Slot079;

    public readonly ValueSlot Slot080;

    public readonly ValueSlot Slot081;

    public readonly ValueSlot Slot082;

    public readonly ValueSlot Slot083;

    public readonly ValueSlot Slot084;

    public readonly ValueSlot Slot085;

    public readonly ValueSlot Slot086;

    public readonly ValueSlot Slot087;

    public readonly ValueSlot Slot088;

    public readonly ValueSlot Slot089;

    public readonly ValueSlot Slot090;

    public readonly ValueSlot Slot091;

    public readonly ValueSlot Slot092;

    public readonly ValueSlot Slot093;

    public readonly ValueSlot Slot094;

    public readonly ValueSlot Slot095;

    public readonly ValueSlot Slot096;

    public readonly ValueSlot Slot097;

    public readonly ValueSlot Slot098;

    public readonly ValueSlot Slot099;

    public readonly ValueSlot Slot100;

    public readonly ValueSlot Slot101;

    public readonly ValueSlot Slot102;

    public readonly ValueSlot Slot103;

    public readonly ValueSlot Slot104;

    public readonly ValueSlot Slot105;

    public readonly ValueSlot Slot106;

    public readonly ValueSlot Slot107;

    public readonly ValueSlot Slot108;

    public readonly ValueSlot Slot109;

    public readonly ValueSlot Slot110;

    public readonly ValueSlot Slot111;

    public readonly ValueSlot Slot112;

    public readonly ValueSlot Slot113;

    public readonly ValueSlot Slot114;

    public readonly ValueSlot Slot115;

    public readonly ValueSlot Slot116;

    public readonly ValueSlot Slot117;

    public readonly ValueSlot Slot118;

    public readonly ValueSlot Slot119;

    public readonly ValueSlot Slot120;

    public readonly ValueSlot Slot121;

    public readonly ValueSlot Slot122;

    public readonly ValueSlot Slot123;

    public readonly ValueSlot Slot124;

    public readonly ValueSlot Slot125;

    public readonly ValueSlot Slot126;

    public readonly ValueSlot Slot127;

    public readonly ValueSlot Slot128;

    public readonly ValueSlot Slot129;

    public readonly ValueSlot Slot130;

    public readonly ValueSlot Slot131;

    public readonly ValueSlot Slot132;

    public readonly ValueSlot Slot133;

    public readonly ValueSlot Slot134;

    public readonly ValueSlot Slot135;

    public readonly ValueSlot Slot136;

    public readonly ValueSlot Slot137;

    public readonly ValueSlot Slot138;

    public readonly ValueSlot Slot139;

    public readonly ValueSlot Slot140;

    public readonly ValueSlot Slot141;

    public readonly ValueSlot Slot142;

    public readonly ValueSlot Slot143;

    public readonly ValueSlot Slot144;

    public readonly ValueSlot Slot145;

    public readonly ValueSlot Slot146;

    public readonly ValueSlot Slot147;

    public readonly ValueSlot Slot148;

    public readonly ValueSlot Slot149;

    public readonly ValueSlot Slot150;

    public readonly ValueSlot Slot151;

    public readonly ValueSlot Slot152;

    public readonly ValueSlot Slot153;

    public readonly ValueSlot Slot154;

    public readonly ValueSlot Slot155;

    public readonly ValueSlot Slot156;

    public readonly ValueSlot Slot157;

    /// <summary>
    /// This is the one mutable field, placed between Slot157 and Slot158. The constructor does not
    /// set it, so it starts false until SetEnabled is called.
    /// </summary>
    private bool enabled;

    public readonly ValueSlot Slot158;

    public readonly ValueSlot Slot159;

    public readonly ValueSlot Slot160;

    public readonly ValueSlot Slot161;

    public readonly ValueSlot Slot162;

    public readonly ValueSlot Slot163;

    public readonly ValueSlot Slot164;

    public readonly ValueSlot Slot165;

    public readonly ValueSlot Slot166;

    public readonly ValueSlot Slot167;

    public readonly ValueSlot Slot168;

    public readonly ValueSlot Slot169;

    public readonly ValueSlot Slot170;

    public readonly ValueSlot Slot171;

    public readonly ValueSlot Slot172;

    public readonly ValueSlot Slot173;

    public readonly ValueSlot Slot174;

    public readonly ValueSlot Slot175;

    public readonly ValueSlot Slot176;

    public readonly ValueSlot Slot177;

    public readonly ValueSlot Slot178;

    public readonly ValueSlot Slot179;

    public readonly ValueSlot Slot180;

    public readonly ValueSlot Slot181;

    public readonly ValueSlot Slot182;

    public readonly ValueSlot Slot183;

    public readonly ValueSlot Slot184;

    public readonly ValueSlot Slot185;

    public readonly ValueSlot Slot186;

    public readonly ValueSlot Slot187;

    public readonly ValueSlot Slot188;

    public readonly ValueSlot Slot189;

    public readonly ValueSlot Slot190;

    public readonly ValueSlot Slot191;

    public readonly ValueSlot Slot192;

    public readonly ValueSlot Slot193;

    public readonly ValueSlot Slot194;

    public readonly ValueSlot Slot195;

    public readonly ValueSlot Slot196;

    public readonly ValueSlot Slot197;

    public readonly ValueSlot Slot198;

    public readonly ValueSlot Slot199;

    public readonly ValueSlot Slot200;

    public readonly ValueSlot Slot201;

    public readonly ValueSlot Slot202;

    public readonly ValueSlot Slot203;

    public readonly ValueSlot Slot204;

    public readonly ValueSlot Slot205;

    public readonly ValueSlot Slot206;

    public readonly ValueSlot Slot207;

    public readonly ValueSlot Slot208;

    public readonly ValueSlot Slot209;

    public readonly ValueSlot Slot210;

    public readonly ValueSlot Slot211;

    public readonly ValueSlot Slot212;

    public readonly ValueSlot Slot213;

    public readonly ValueSlot Slot214;

    public readonly ValueSlot Slot215;

    /// <summary>
    /// Every slot is constructed here. In this table the second argument ranges from 0 to 12, with
    /// 9 the most frequent and 12 next.
    /// </summary>
    public KeyTable()
    {
        // Assignments do not follow slot order, so search for a slot's name to find its arguments
        // rather than counting lines.
        Slot163 = new ValueSlot(-1518494256, 9);
        Slot168 = new ValueSlot(832599491, 9);
        Slot131 = new ValueSlot(-1797528754, 6);
        Slot194 = new ValueSlot(-2074187316, 9);
        Slot008 = new ValueSlot(504279808, 9);
        Slot160 = new ValueSlot(1307347122, 9);
        Slot126 = new ValueSlot(-1065880414, 12);
        Slot162 = new ValueSlot(-2135893400, 9);
        Slot018 = new ValueSlot(-1328922418, 9);
        Slot112 = new ValueSlot(176512067, 6);
        Slot084 = new ValueSlot(1619581235, 9);
        Slot002 = new ValueSlot(-1933454390, 9);
        Slot040 = new ValueSlot(-2118549976, 9);
        Slot197 = new ValueSlot(-1686783584, 9);
        Slot119 = new ValueSlot(-803867375, 12);
        Slot013 = new ValueSlot(-4984961, 12);
        Slot191 = new ValueSlot(-493262856, 12);
        Slot065 = new ValueSlot(-886430514, 9);
        Slot158 = new ValueSlot(82538716, 9);
        Slot014 = new ValueSlot(-146135382, 12);
        Slot085 = new ValueSlot(367577808, 9);
        Slot076 = new ValueSlot(-1230825917, 9);
        Slot110 = new ValueSlot(2074518731, 9);
        Slot089 = new ValueSlot(-1526193716, 6);
        Slot073 = new ValueSlot(-1714081832, 9);
        Slot037 = new ValueSlot(-480464688, 12);
        Slot120 = new ValueSlot(1337796337, 9);
        Slot116 = new ValueSlot(-415945578, 9);
        Slot010 = new ValueSlot(1996606089, 9);
        Slot051 = new ValueSlot(-1637791243, 9);
        Slot044 = new ValueSlot(-233597593, 9);
        Slot202 = new ValueSlot(-1227303597, 12);
        Slot145 = new ValueSlot(1922540578, 12);
        Slot138 = new ValueSlot(1078591711, 9);
        Slot024 = new ValueSlot(-1070660208, 12);
        Slot098 = new ValueSlot(-932879364, 6);
        Slot053 = new ValueSlot(1755651810, 9);
        // A second argument of 2 occurs for six slots: Slot090, Slot095, Slot070, Slot091, Slot087
        // and Slot029.
        Slot090 = new ValueSlot(-1173798776, 2);
        Slot001 = new ValueSlot(44359111, 9);
        Slot113 = new ValueSlot(-10636978, 9);
        Slot107 = new ValueSlot(2089171725, 12);
        Slot167 = new ValueSlot(1673827206, 9);
        Slot186 = new ValueSlot(-1109169376, 7);
        Slot097 = new ValueSlot(464368465, 9);
        Slot157 = new ValueSlot(-1668588825, 9);
        Slot165 = new ValueSlot(772021035, 12);
        Slot105 = new ValueSlot(-1667487167, 9);
        Slot205 = new ValueSlot(-478644785, 9);
        Slot125 = new ValueSlot(-435597556, 9);
        Slot156 = new ValueSlot(2072669601, 9);
        Slot031 = new ValueSlot(-1158680660, 9);
        Slot124 = new ValueSlot(536125482, 12);
        // This is the only slot here with a second argument of 11.
        Slot055 = new ValueSlot(-929512787, 11);
        Slot049 = new ValueSlot(404430888, 12);
        Slot121 = new ValueSlot(-224174073, 12);
        Slot036 = new ValueSlot(-1409285688, 9);
        Slot141 = new ValueSlot(-1139712991, 9);
        Slot020 = new ValueSlot(-1684564341, 12);
        Slot108 = new ValueSlot(1478408401, 9);
        Slot204 = new ValueSlot(-592369095, 9);
        Slot003 = new ValueSlot(289601433, 9);
        Slot179 = new ValueSlot(-1809033925, 9);
        Slot101 = new ValueSlot(-744653671, 9);
        Slot136 = new ValueSlot(-1687782249, 9);
        Slot114 = new ValueSlot(-57286555, 9);
        Slot196 = new ValueSlot(-833008230, 9);
        Slot214 = new ValueSlot(-1284803588, 9);
        // A second argument of 3 occurs here and for Slot149.
        Slot159 = new ValueSlot(-1528991513, 3);
        Slot192 = new ValueSlot(-69699390, 9);
        Slot052 = new ValueSlot(231309169, 9);
        Slot066 = new ValueSlot(455879309, 9);
        Slot182 = new ValueSlot(261062451, 9);
        Slot007 = new ValueSlot(-46401210, 9);
        Slot077 = new ValueSlot(-1989935352, 12);
        Slot177 = new ValueSlot(-1230053386, 9);
        Slot184 = new ValueSlot(-1023230487, 9);
        Slot178 = new ValueSlot(583846647, 12);
        Slot032 = new ValueSlot(1761527147, 9);
        Slot021 = new ValueSlot(1126261693, 9);
        Slot152 = new ValueSlot(-897640968, 9);
        Slot115 = new ValueSlot(20335862, 9);
        // This is the only slot here with a second argument of 0.
        Slot063 = new ValueSlot(-1494157603, 0);
        Slot056 = new ValueSlot(-225780870, 9);
        Slot215 = new ValueSlot(-275141403, 12);
        Slot068 = new ValueSlot(533281205, 9);
        Slot210 = new ValueSlot(1101905719, 9);
        Slot074 = new ValueSlot(885849035, 9);
        Slot143 = new ValueSlot(1495254633, 9);
        Slot118 = new ValueSlot(-1971830353, 9);
        Slot183 = new ValueSlot(-1146314157, 9);
        Slot042 = new ValueSlot(1087602319, 9);
        Slot095 = new ValueSlot(1312266432, 2);
        Slot181 = new ValueSlot(-418916927, 7);
        Slot193 = new ValueSlot(-1699926321, 9);
        Slot012 = new ValueSlot(-1186139979, 7);
        Slot142 = new ValueSlot(1934111866, 9);
        Slot022 = new ValueSlot(-1781014800, 9);
        Slot154 = new ValueSlot(-1222282264, 12);
        Slot122 = new ValueSlot(849986194, 9);
        // This is the only slot here with a second argument of 10.
        Slot209 = new ValueSlot(322415547, 10);
        Slot203 = new ValueSlot(-409833416, 6);
        Slot201 = new ValueSlot(107975356, 9);
        Slot070 = new ValueSlot(-1151851870, 2);
        Slot166 = new ValueSlot(897568785, 9);
        Slot206 = new ValueSlot(-1750552630, 9);
        Slot079 = new ValueSlot(-282337906, 9);
        Slot093 = new ValueSlot(-256853537, 12);
        Slot069 = new ValueSlot(393388810, 12);
        Slot213 = new ValueSlot(793894369, 12);
        Slot198 = new ValueSlot(-857186305, 9);
        Slot030 = new ValueSlot(-1762411360, 9);
        Slot164 = new ValueSlot(-1968038991, 6);
        Slot017 = new ValueSlot(-400055952, 9);
        // This is the only slot here with a second argument of 8.
        Slot004 = new ValueSlot(-143755730, 8);
        Slot086 = new ValueSlot(-789711268, 12);
        Slot195 = new ValueSlot(714579974, 6);
        Slot041 = new ValueSlot(1098490677, 12);
        Slot132 = new ValueSlot(1695608450, 9);
        Slot009 = new ValueSlot(619503918, 9);
        Slot187 = new ValueSlot(527405067, 9);
        Slot106 = new ValueSlot(-502448338, 9);
        Slot172 = new ValueSlot(-138093510, 9);
        Slot185 = new ValueSlot(-1948863781, 9);
        Slot140 = new ValueSlot(-2013840257, 6);
        Slot189 = new ValueSlot(-1890352315, 9);
        Slot135 = new ValueSlot(-2062258789, 9);
        Slot080 = new ValueSlot(-371922414, 9);
        Slot199 = new ValueSlot(-958107627, 12);
        Slot028 = new ValueSlot(60977455, 9);
        Slot176 = new ValueSlot(-541483214, 9);
        Slot050 = new ValueSlot(-2093027897, 9);
        Slot150 = new ValueSlot(733964760, 12);
        Slot075 = new ValueSlot(-1633960062, 9);
        Slot043 = new ValueSlot(-1020410853, 9);
        Slot104 = new ValueSlot(609621703, 6);
        Slot102 = new ValueSlot(-1855274163, 9);
        Slot170 = new ValueSlot(-1981293727, 7);
        Slot033 = new ValueSlot(1167377146, 9);
        Slot117 = new ValueSlot(902469316, 6);
        Slot212 = new ValueSlot(-1726829855, 9);
        Slot207 = new ValueSlot(-1293231613, 9);
        Slot123 = new ValueSlot(130732772, 9);
        Slot190 = new ValueSlot(2018358739, 9);
        Slot096 = new ValueSlot(-137262015, 12);
        Slot151 = new ValueSlot(-610187996, 9);
        Slot019 = new ValueSlot(-237647349, 9);
        Slot130 = new ValueSlot(323914220, 6);
        Slot054 = new ValueSlot(-375042793, 9);
        Slot103 = new ValueSlot(-2093057631, 9);
        Slot059 = new ValueSlot(541926228, 9);
        Slot088 = new ValueSlot(1881657933, 9);
        Slot208 = new ValueSlot(-1069136461, 9);
        Slot147 = new ValueSlot(1725150266, 9);
        Slot134 = new ValueSlot(43423571, 9);
        Slot058 = new ValueSlot(1621154200, 9);
        Slot174 = new ValueSlot(1780985292, 9);
        // A second argument of 5 occurs here and for Slot062.
        Slot094 = new ValueSlot(-1401282025, 5);
        Slot038 = new ValueSlot(1765541466, 6);
        Slot169 = new ValueSlot(33888511, 9);
        Slot144 = new ValueSlot(-2032465827, 9);
        Slot034 = new ValueSlot(-1109923943, 7);
        Slot200 = new ValueSlot(-476815115, 6);
        Slot149 = new ValueSlot(1753403309, 3);
        Slot175 = new ValueSlot(-128688190, 12);
        Slot099 = new ValueSlot(816019408, 9);
        Slot092 = new ValueSlot(1473247508, 6);
        Slot146 = new ValueSlot(2028861826, 9);
        Slot091 = new ValueSlot(872423711, 2);
        Slot027 = new ValueSlot(-1240849610, 9);
        Slot211 = new ValueSlot(2129685425, 9);
        Slot025 = new ValueSlot(1849024871, 9);
        Slot048 = new ValueSlot(-227839702, 9);
        Slot023 = new ValueSlot(1123141263, 9);
        Slot081 = new ValueSlot(-613394526, 12);
        Slot127 = new ValueSlot(-1898156521, 9);
        Slot060 = new ValueSlot(1444725523, 9);
        Slot180 = new ValueSlot(-1994307114, 9);
        Slot045 = new ValueSlot(1933680127, 9);
        Slot188 = new ValueSlot(-2017975180, 9);
        Slot046 = new ValueSlot(598611089, 9);
        Slot133 = new ValueSlot(-961189732, 9);
        Slot139 = new ValueSlot(1456428252, 9);
        Slot011 = new ValueSlot(150226522, 12);
        Slot173 = new ValueSlot(255932632, 9);
        Slot109 = new ValueSlot(-1438466177, 9);
        Slot111 = new ValueSlot(112911082, 9);
        Slot153 = new ValueSlot(805292995, 9);
        Slot026 = new ValueSlot(659171302, 9);
        Slot161 = new ValueSlot(-439813833, 9);
        Slot137 = new ValueSlot(-2105093470, 9);
        Slot016 = new ValueSlot(1332174807, 9);
        Slot057 = new ValueSlot(-71559228, 9);
        Slot005 = new ValueSlot(-1471204681, 12);
        Slot155 = new ValueSlot(-1430267200, 7);
        Slot062 = new ValueSlot(-1034046501, 5);
        Slot071 = new ValueSlot(-645142274, 9);
        Slot039 = new ValueSlot(1905591616, 9);
        Slot171 = new ValueSlot(1348248241, 9);
        Slot035 = new ValueSlot(-1990318631, 9);
        Slot083 = new ValueSlot(1465834068, 9);
        Slot064 = new ValueSlot(-1577721856, 9);
        Slot129 = new ValueSlot(-1335755927, 9);
        Slot078 = new ValueSlot(903173453, 9);
        Slot061 = new ValueSlot(350086982, 9);
        Slot047 = new ValueSlot(-2118318150, 12);
        Slot006 = new ValueSlot(450449336, 9);
        Slot087 = new ValueSlot(-1407624968, 2);
        Slot082 = new ValueSlot(-851902742, 9);
        Slot128 = new ValueSlot(-1194708428, 9);
        Slot100 = new ValueSlot(1689265184, 9);
        Slot067 = new ValueSlot(-803923274, 9);
        Slot015 = new ValueSlot(2141097195, 9);
        Slot148 = new ValueSlot(1609663538, 9);
        Slot029 = new ValueSlot(589968474, 2);
        // This is the last assignment. A new slot needs both a field and a line in this
        // constructor, because a readonly field left unassigned here stays null for the object's
        // lifetime.
        Slot072 = new ValueSlot(-709268473, 9);
    }

    /// <summary>
    /// Returns the flag alone; within this class no slot depends on it.
    /// </summary>
    public bool GetEnabled()
    {
        return enabled;
    }

    /// <summary>
    /// Any value overwrites the previous one, and the slots are unaffected.
    /// </summary>
    public void SetEnabled(bool value)
    {
        enabled = value;
    }
}
