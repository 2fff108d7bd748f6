/*
 * Picks one case code from a fixed table of checks on positions numbered 1 to 24, or returns 0
 * when none applies. Each code it returns is latched in BarwanjyaKeys so it is not picked again.
 * The same 16 position groups are scanned twice. First they are tested with the Other helpers,
 * giving codes 1 to 64, then with the PC helpers, giving codes 65 to 128. Each group is gated by a
 * three-position test, and each check inside it then needs a pair test, a MillFoundBarwanjya flag
 * and one or two clear keys. The first passing check wins, so table order sets priority.
 */
using UnityEngine;

public partial class ExpertComputerVSGameManager : MonoBehaviour
{

    /// <summary>
    /// Sets exactly one key before each non-zero return and changes nothing on a 0 return. With
    /// flags and helper results unchanged between calls, repeated calls give each reachable code at
    /// most once and then settle on 0. BarwanjyaKeys must accept indexes up to 326 and
    /// MillFoundBarwanjya up to 32. Because &amp;&amp; short-circuits, an array is only indexed
    /// when the check reaches it. So a short array fails only when such a check is actually
    /// reached.
    /// </summary>
    int CheckBarwajya()
    {
        // Groups 1 to 4 take the triples (1,2,3), (3,4,5), (5,6,7) and (7,8,1), which close a ring
        // over 1 to 8. Groups 5 to 8 ring 9 to 16 and groups 9 to 12 ring 17 to 24. The fourth
        // argument is the group index, 1 to 16, reused unchanged by the PC half. If the group test
        // fails, none of the group's checks are evaluated.
        if (InnerThereisOpenMillOther(1, 2, 3, 1))
        {
            // The flag index is the group that holds the second value but not the first. Here 8
            // sits in group 4 (7,8,1), which also holds 1, and in group 16 (8,16,24), which does
            // not, so the flag is [16]. The corner key is the group index, here 1, and it is
            // shared by codes 1 and 3. Key 161 is the one code 59 sets for the reverse pair (8,1).
            if (InerThereisOpenMillOtherCondition2(1, 8) && MillFoundBarwanjya[16] && !BarwanjyaKeys[161] && !BarwanjyaKeys[1])
            {
                // Setting key 1 also blocks code 3, so at most one of the group's two end checks
                // passes until the key is cleared.
                BarwanjyaKeys[1] = true;
                return 1;
            }
            // The middle position pairs with the ring below through a cross group, here 2 with 10
            // via group 13. Key 80 is shared with code 14, which tests the reverse pair (10,2).
            // Whichever of codes 2 and 14 passes first blocks the other.
            if (InerThereisOpenMillOtherCondition2(2, 10) && MillFoundBarwanjya[5] && !BarwanjyaKeys[80])
            {
                BarwanjyaKeys[80] = true;
                return 2;
            }
            // 4 lies in group 2 (3,4,5), which also holds 3, and in group 14 (4,12,20), which does
            // not, hence flag [14]. Key 141 is set by code 47, the reverse pair (4,3).
            if (InerThereisOpenMillOtherCondition2(3, 4) && MillFoundBarwanjya[14] && !BarwanjyaKeys[141] && !BarwanjyaKeys[1])
            {
                BarwanjyaKeys[1] = true;
                return 3;
            }
        }
        // Same three-check pattern as group 1, shifted by two positions. Key 2 is shared by codes
        // 4 and 6, and key 82 by codes 5 and 18.
        if (InnerThereisOpenMillOther(3, 4, 5, 2))
        {
            if (InerThereisOpenMillOtherCondition2(3, 2) && MillFoundBarwanjya[13] && !BarwanjyaKeys[132] && !BarwanjyaKeys[2])
            {
                BarwanjyaKeys[2] = true;
                return 4;
            }
            if (InerThereisOpenMillOtherCondition2(4, 12) && MillFoundBarwanjya[6] && !BarwanjyaKeys[82])
            {
                BarwanjyaKeys[82] = true;
                return 5;
            }
            if (InerThereisOpenMillOtherCondition2(5, 6) && MillFoundBarwanjya[15] && !BarwanjyaKeys[151] && !BarwanjyaKeys[2])
            {
                BarwanjyaKeys[2] = true;
                return 6;
            }
        }
        // Key 142 is set by code 48 (4,5) and key 162 by code 60 (8,7). Either one blocks its
        // corner check here.
        if (InnerThereisOpenMillOther(5, 6, 7, 3))
        {
            if (InerThereisOpenMillOtherCondition2(5, 4) && MillFoundBarwanjya[14] && !BarwanjyaKeys[142] && !BarwanjyaKeys[3])
            {
                BarwanjyaKeys[3] = true;
                return 7;
            }
            if (InerThereisOpenMillOtherCondition2(6, 14) && MillFoundBarwanjya[7] && !BarwanjyaKeys[85])
            {
                BarwanjyaKeys[85] = true;
                return 8;
            }
            if (InerThereisOpenMillOtherCondition2(7, 8) && MillFoundBarwanjya[16] && !BarwanjyaKeys[162] && !BarwanjyaKeys[3])
            {
                BarwanjyaKeys[3] = true;
                return 9;
            }
        }
        // This group wraps the ring, so its last check tests (1,2) and reads flag [13]. 2 is also
        // in group 1, which holds 1, so the cross group 13 (2,10,18) is the one chosen.
        if (InnerThereisOpenMillOther(7, 8, 1, 4))
        {
            if (InerThereisOpenMillOtherCondition2(7, 6) && MillFoundBarwanjya[15] && !BarwanjyaKeys[152] && !BarwanjyaKeys[4])
            {
                BarwanjyaKeys[4] = true;
                return 10;
            }
            // Key 87 is shared with code 26, the reverse pair (16,8).
            if (InerThereisOpenMillOtherCondition2(8, 16) && MillFoundBarwanjya[8] && !BarwanjyaKeys[87])
            {
                BarwanjyaKeys[87] = true;
                return 11;
            }
            if (InerThereisOpenMillOtherCondition2(1, 2) && MillFoundBarwanjya[13] && !BarwanjyaKeys[131] && !BarwanjyaKeys[4])
            {
                BarwanjyaKeys[4] = true;
                return 12;
            }
        }
        // Groups 5 to 8 have four checks because each middle position links both inward and
        // outward through a cross group. 10 pairs with 2 (key 80, shared with code 2) and with 18
        // (key 81, shared with code 30).
        if (InnerThereisOpenMillOther(9, 10, 11, 5))
        {
            // 16 lies in group 8 (15,16,9), which holds 9, and in group 16 (8,16,24), which does
            // not, so the flag is [16]. Key 163 is set by code 61 for the reverse pair (16,9).
            if (InerThereisOpenMillOtherCondition2(9, 16) && MillFoundBarwanjya[16] && !BarwanjyaKeys[163] && !BarwanjyaKeys[5])
            {
                BarwanjyaKeys[5] = true;
                return 13;
            }
            if (InerThereisOpenMillOtherCondition2(10, 2) && MillFoundBarwanjya[1] && !BarwanjyaKeys[80])
            {
                BarwanjyaKeys[80] = true;
                return 14;
            }
            // This check and code 14 both gate on the middle position 10. If code 14 passes first,
            // this one is only reached on a later call.
            if (InerThereisOpenMillOtherCondition2(10, 18) && MillFoundBarwanjya[9] && !BarwanjyaKeys[81])
            {
                BarwanjyaKeys[81] = true;
                return 15;
            }
            if (InerThereisOpenMillOtherCondition2(11, 12) && MillFoundBarwanjya[14] && !BarwanjyaKeys[143] && !BarwanjyaKeys[5])
            {
                BarwanjyaKeys[5] = true;
                return 16;
            }
        }
        // Key 6 guards codes 17 and 20. Key 82 ties code 18 to code 5, and key 83 ties code 19 to
        // code 33.
        if (InnerThereisOpenMillOther(11, 12, 13, 6))
        {
            if (InerThereisOpenMillOtherCondition2(11, 10) && MillFoundBarwanjya[13] && !BarwanjyaKeys[134] && !BarwanjyaKeys[6])
            {
                BarwanjyaKeys[6] = true;
                return 17;
            }
            if (InerThereisOpenMillOtherCondition2(12, 4) && MillFoundBarwanjya[2] && !BarwanjyaKeys[82])
            {
                BarwanjyaKeys[82] = true;
                return 18;
            }
            if (InerThereisOpenMillOtherCondition2(12, 20) && MillFoundBarwanjya[10] && !BarwanjyaKeys[83])
            {
                BarwanjyaKeys[83] = true;
                return 19;
            }
            if (InerThereisOpenMillOtherCondition2(13, 14) && MillFoundBarwanjya[15] && !BarwanjyaKeys[153] && !BarwanjyaKeys[6])
            {
                BarwanjyaKeys[6] = true;
                return 20;
            }
        }
        // Keys 85 and 84 pair codes 22 and 23 with codes 8 and 36, the reverse tests (6,14) and
        // (22,14).
        if (InnerThereisOpenMillOther(13, 14, 15, 7))
        {
            if (InerThereisOpenMillOtherCondition2(13, 12) && MillFoundBarwanjya[14] && !BarwanjyaKeys[144] && !BarwanjyaKeys[7])
            {
                BarwanjyaKeys[7] = true;
                return 21;
            }
            if (InerThereisOpenMillOtherCondition2(14, 6) && MillFoundBarwanjya[3] && !BarwanjyaKeys[85])
            {
                BarwanjyaKeys[85] = true;
                return 22;
            }
            if (InerThereisOpenMillOtherCondition2(14, 22) && MillFoundBarwanjya[11] && !BarwanjyaKeys[84])
            {
                BarwanjyaKeys[84] = true;
                return 23;
            }
            if (InerThereisOpenMillOtherCondition2(15, 16) && MillFoundBarwanjya[16] && !BarwanjyaKeys[164] && !BarwanjyaKeys[7])
            {
                BarwanjyaKeys[7] = true;
                return 24;
            }
        }
        // This group wraps ring 9 to 16, so its last check reads (9,10) with flag [13]. 10 is also
        // in group 5, which holds 9.
        if (InnerThereisOpenMillOther(15, 16, 9, 8))
        {
            if (InerThereisOpenMillOtherCondition2(15, 14) && MillFoundBarwanjya[15] && !BarwanjyaKeys[154] && !BarwanjyaKeys[8])
            {
                BarwanjyaKeys[8] = true;
                return 25;
            }
            if (InerThereisOpenMillOtherCondition2(16, 8) && MillFoundBarwanjya[4] && !BarwanjyaKeys[87])
            {
                BarwanjyaKeys[87] = true;
                return 26;
            }
            if (InerThereisOpenMillOtherCondition2(16, 24) && MillFoundBarwanjya[12] && !BarwanjyaKeys[86])
            {
                BarwanjyaKeys[86] = true;
                return 27;
            }
            if (InerThereisOpenMillOtherCondition2(9, 10) && MillFoundBarwanjya[13] && !BarwanjyaKeys[133] && !BarwanjyaKeys[8])
            {
                BarwanjyaKeys[8] = true;
                return 28;
            }
        }
        // Groups 9 to 12 are back to three checks, because ring 17 to 24 links only inward, to
        // ring 9 to 16.
        if (InnerThereisOpenMillOther(17, 18, 19, 9))
        {
            // 24 lies in group 12 (23,24,17), which holds 17, and in group 16 (8,16,24), which
            // does not, giving flag [16]. Key 165 is the key of code 63 (24,17).
            if (InerThereisOpenMillOtherCondition2(17, 24) && MillFoundBarwanjya[16] && !BarwanjyaKeys[165] && !BarwanjyaKeys[9])
            {
                BarwanjyaKeys[9] = true;
                return 29;
            }
            // Key 81 is shared with code 15, the reverse pair (10,18).
            if (InerThereisOpenMillOtherCondition2(18, 10) && MillFoundBarwanjya[5] && !BarwanjyaKeys[81])
            {
                BarwanjyaKeys[81] = true;
                return 30;
            }
            if (InerThereisOpenMillOtherCondition2(19, 20) && MillFoundBarwanjya[14] && !BarwanjyaKeys[145] && !BarwanjyaKeys[9])
            {
                BarwanjyaKeys[9] = true;
                return 31;
            }
        }
        // Key 10 guards codes 32 and 34, and key 83 is shared with code 19.
        if (InnerThereisOpenMillOther(19, 20, 21, 10))
        {
            if (InerThereisOpenMillOtherCondition2(19, 18) && MillFoundBarwanjya[13] && !BarwanjyaKeys[136] && !BarwanjyaKeys[10])
            {
                BarwanjyaKeys[10] = true;
                return 32;
            }
            if (InerThereisOpenMillOtherCondition2(20, 12) && MillFoundBarwanjya[6] && !BarwanjyaKeys[83])
            {
                BarwanjyaKeys[83] = true;
                return 33;
            }
            if (InerThereisOpenMillOtherCondition2(21, 22) && MillFoundBarwanjya[15] && !BarwanjyaKeys[155] && !BarwanjyaKeys[10])
            {
                BarwanjyaKeys[10] = true;
                return 34;
            }
        }
        // Key 84 links code 36 to code 23, and key 166 from code 64 blocks code 37.
        if (InnerThereisOpenMillOther(21, 22, 23, 11))
        {
            if (InerThereisOpenMillOtherCondition2(21, 20) && MillFoundBarwanjya[14] && !BarwanjyaKeys[146] && !BarwanjyaKeys[11])
            {
                BarwanjyaKeys[11] = true;
                return 35;
            }
            if (InerThereisOpenMillOtherCondition2(22, 14) && MillFoundBarwanjya[7] && !BarwanjyaKeys[84])
            {
                BarwanjyaKeys[84] = true;
                return 36;
            }
            if (InerThereisOpenMillOtherCondition2(23, 24) && MillFoundBarwanjya[16] && !BarwanjyaKeys[166] && !BarwanjyaKeys[11])
            {
                BarwanjyaKeys[11] = true;
                return 37;
            }
        }
        // Wrapping group for ring 17 to 24. Its last check tests (17,18) and reads flag [13]
        // through cross group 13.
        if (InnerThereisOpenMillOther(23, 24, 17, 12))
        {
            if (InerThereisOpenMillOtherCondition2(23, 22) && MillFoundBarwanjya[15] && !BarwanjyaKeys[156] && !BarwanjyaKeys[12])
            {
                BarwanjyaKeys[12] = true;
                return 38;
            }
            if (InerThereisOpenMillOtherCondition2(24, 16) && MillFoundBarwanjya[8] && !BarwanjyaKeys[86])
            {
                BarwanjyaKeys[86] = true;
                return 39;
            }
            if (InerThereisOpenMillOtherCondition2(17, 18) && MillFoundBarwanjya[13] && !BarwanjyaKeys[135] && !BarwanjyaKeys[12])
            {
                BarwanjyaKeys[12] = true;
                return 40;
            }
        }
        // Groups 13 to 16 are the cross triples (2,10,18), (4,12,20), (6,14,22) and (8,16,24),
        // each holding one middle position from every ring. Each of their six checks pairs a
        // middle position with an end of its ring group. Each key in the 131 to 166 range also
        // blocks one corner check in the Other groups 1 to 12, for example 131 blocks code 12.
        if (InnerThereisOpenMillOther(2, 10, 18, 13))
        {
            // 1 lies in group 1 (1,2,3), which holds 2, and in group 4 (7,8,1), which does not, so
            // the flag is [4]. These checks have a single key each because the ring-side check
            // already reads it.
            if (InerThereisOpenMillOtherCondition2(2, 1) && MillFoundBarwanjya[4] && !BarwanjyaKeys[131])
            {
                BarwanjyaKeys[131] = true;
                return 41;
            }
            if (InerThereisOpenMillOtherCondition2(2, 3) && MillFoundBarwanjya[2] && !BarwanjyaKeys[132])
            {
                BarwanjyaKeys[132] = true;
                return 42;
            }
            // 9 lies in group 5, which holds 10, and in group 8 (15,16,9), which does not, hence
            // flag [8]. Key 133 blocks code 28.
            if (InerThereisOpenMillOtherCondition2(10, 9) && MillFoundBarwanjya[8] && !BarwanjyaKeys[133])
            {
                BarwanjyaKeys[133] = true;
                return 43;
            }
            if (InerThereisOpenMillOtherCondition2(10, 11) && MillFoundBarwanjya[6] && !BarwanjyaKeys[134])
            {
                BarwanjyaKeys[134] = true;
                return 44;
            }
            // 17 lies in group 9 (17,18,19), which holds 18, and in group 12 (23,24,17), which
            // does not, so flag [12]. Key 135 blocks code 40.
            if (InerThereisOpenMillOtherCondition2(18, 17) && MillFoundBarwanjya[12] && !BarwanjyaKeys[135])
            {
                BarwanjyaKeys[135] = true;
                return 45;
            }
            if (InerThereisOpenMillOtherCondition2(18, 19) && MillFoundBarwanjya[10] && !BarwanjyaKeys[136])
            {
                BarwanjyaKeys[136] = true;
                return 46;
            }
        }
        // The keys run 141 to 146 in check order. Each one blocks the matching corner check, for
        // example 141 blocks code 3 and 146 blocks code 35.
        if (InnerThereisOpenMillOther(4, 12, 20, 14))
        {
            if (InerThereisOpenMillOtherCondition2(4, 3) && MillFoundBarwanjya[1] && !BarwanjyaKeys[141])
            {
                BarwanjyaKeys[141] = true;
                return 47;
            }
            if (InerThereisOpenMillOtherCondition2(4, 5) && MillFoundBarwanjya[3] && !BarwanjyaKeys[142])
            {
                BarwanjyaKeys[142] = true;
                return 48;
            }
            if (InerThereisOpenMillOtherCondition2(12, 11) && MillFoundBarwanjya[5] && !BarwanjyaKeys[143])
            {
                BarwanjyaKeys[143] = true;
                return 49;
            }
            if (InerThereisOpenMillOtherCondition2(12, 13) && MillFoundBarwanjya[7] && !BarwanjyaKeys[144])
            {
                BarwanjyaKeys[144] = true;
                return 50;
            }
            if (InerThereisOpenMillOtherCondition2(20, 19) && MillFoundBarwanjya[9] && !BarwanjyaKeys[145])
            {
                BarwanjyaKeys[145] = true;
                return 51;
            }
            if (InerThereisOpenMillOtherCondition2(20, 21) && MillFoundBarwanjya[11] && !BarwanjyaKeys[146])
            {
                BarwanjyaKeys[146] = true;
                return 52;
            }
        }
        // Keys 151 to 156 block codes 6, 10, 20, 25, 34 and 38 in that order.
        if (InnerThereisOpenMillOther(6, 14, 22, 15))
        {
            if (InerThereisOpenMillOtherCondition2(6, 5) && MillFoundBarwanjya[2] && !BarwanjyaKeys[151])
            {
                BarwanjyaKeys[151] = true;
                return 53;
            }
            if (InerThereisOpenMillOtherCondition2(6, 7) && MillFoundBarwanjya[4] && !BarwanjyaKeys[152])
            {
                BarwanjyaKeys[152] = true;
                return 54;
            }
            if (InerThereisOpenMillOtherCondition2(14, 13) && MillFoundBarwanjya[6] && !BarwanjyaKeys[153])
            {
                BarwanjyaKeys[153] = true;
                return 55;
            }
            if (InerThereisOpenMillOtherCondition2(14, 15) && MillFoundBarwanjya[8] && !BarwanjyaKeys[154])
            {
                BarwanjyaKeys[154] = true;
                return 56;
            }
            if (InerThereisOpenMillOtherCondition2(22, 21) && MillFoundBarwanjya[10] && !BarwanjyaKeys[155])
            {
                BarwanjyaKeys[155] = true;
                return 57;
            }
            if (InerThereisOpenMillOtherCondition2(22, 23) && MillFoundBarwanjya[12] && !BarwanjyaKeys[156])
            {
                BarwanjyaKeys[156] = true;
                return 58;
            }
        }
        // Keys 161 to 166 block codes 1, 9, 13, 24, 29 and 37 in that order. This is the last
        // Other group, so codes 1 to 64 are always tried before any PC code.
        if (InnerThereisOpenMillOther(8, 16, 24, 16))
        {
            // 1 lies in group 1, which holds 8's neighbour 2 but not 8, and in group 4, which
            // holds 8, so the flag is [1].
            if (InerThereisOpenMillOtherCondition2(8, 1) && MillFoundBarwanjya[1] && !BarwanjyaKeys[161])
            {
                BarwanjyaKeys[161] = true;
                return 59;
            }
            if (InerThereisOpenMillOtherCondition2(8, 7) && MillFoundBarwanjya[3] && !BarwanjyaKeys[162])
            {
                BarwanjyaKeys[162] = true;
                return 60;
            }
            if (InerThereisOpenMillOtherCondition2(16, 9) && MillFoundBarwanjya[5] && !BarwanjyaKeys[163])
            {
                BarwanjyaKeys[163] = true;
                return 61;
            }
            if (InerThereisOpenMillOtherCondition2(16, 15) && MillFoundBarwanjya[7] && !BarwanjyaKeys[164])
            {
                BarwanjyaKeys[164] = true;
                return 62;
            }
            if (InerThereisOpenMillOtherCondition2(24, 17) && MillFoundBarwanjya[9] && !BarwanjyaKeys[165])
            {
                BarwanjyaKeys[165] = true;
                return 63;
            }
            if (InerThereisOpenMillOtherCondition2(24, 23) && MillFoundBarwanjya[11] && !BarwanjyaKeys[166])
            {
                BarwanjyaKeys[166] = true;
                return 64;
            }
        }
        // The PC half repeats the same triples, group indexes and check order with the PC helpers.
        // Every flag index is raised by 16, so (1,8) reads [32] instead of [16]. Corner keys move
        // from 1 to 12 up to 17 to 28, and the other keys move into the ranges 171 to 202 and 291
        // to 326.
        if (InnerThereisOpenMillPC(1, 2, 3, 1))
        {
            // Key 17 is group 1 plus 16 and is shared with code 67. Key 321 is set by code 123,
            // the reverse pair (8,1).
            if (InerThereisOpenMillPCCondition2(1, 8) && MillFoundBarwanjya[32] && !BarwanjyaKeys[321] && !BarwanjyaKeys[17])
            {
                BarwanjyaKeys[17] = true;
                return 65;
            }
            // Key 171 is shared with code 78, the reverse pair (10,2), matching how key 80 links
            // codes 2 and 14.
            if (InerThereisOpenMillPCCondition2(2, 10) && MillFoundBarwanjya[21] && !BarwanjyaKeys[171])
            {
                BarwanjyaKeys[171] = true;
                return 66;
            }
            if (InerThereisOpenMillPCCondition2(3, 4) && MillFoundBarwanjya[30] && !BarwanjyaKeys[301] && !BarwanjyaKeys[17])
            {
                BarwanjyaKeys[17] = true;
                return 67;
            }
        }
        // Key 18 guards codes 68 and 70. Key 181 is shared with code 82, and keys 292 and 311 come
        // from codes 106 and 117.
        if (InnerThereisOpenMillPC(3, 4, 5, 2))
        {
            if (InerThereisOpenMillPCCondition2(3, 2) && MillFoundBarwanjya[29] && !BarwanjyaKeys[292] && !BarwanjyaKeys[18])
            {
                BarwanjyaKeys[18] = true;
                return 68;
            }
            if (InerThereisOpenMillPCCondition2(4, 12) && MillFoundBarwanjya[22] && !BarwanjyaKeys[181])
            {
                BarwanjyaKeys[181] = true;
                return 69;
            }
            if (InerThereisOpenMillPCCondition2(5, 6) && MillFoundBarwanjya[31] && !BarwanjyaKeys[311] && !BarwanjyaKeys[18])
            {
                BarwanjyaKeys[18] = true;
                return 70;
            }
        }
        // Key 19 guards codes 71 and 73. Key 191 is shared with code 86.
        if (InnerThereisOpenMillPC(5, 6, 7, 3))
        {
            if (InerThereisOpenMillPCCondition2(5, 4) && MillFoundBarwanjya[30] && !BarwanjyaKeys[302] && !BarwanjyaKeys[19])
            {
                BarwanjyaKeys[19] = true;
                return 71;
            }
            if (InerThereisOpenMillPCCondition2(6, 14) && MillFoundBarwanjya[23] && !BarwanjyaKeys[191])
            {
                BarwanjyaKeys[191] = true;
                return 72;
            }
            if (InerThereisOpenMillPCCondition2(7, 8) && MillFoundBarwanjya[32] && !BarwanjyaKeys[322] && !BarwanjyaKeys[19])
            {
                BarwanjyaKeys[19] = true;
                return 73;
            }
        }
        // Wrapping group. Its last check tests (1,2) against flag [29], which is 13 plus 16.
        if (InnerThereisOpenMillPC(7, 8, 1, 4))
        {
            if (InerThereisOpenMillPCCondition2(7, 6) && MillFoundBarwanjya[31] && !BarwanjyaKeys[312] && !BarwanjyaKeys[20])
            {
                BarwanjyaKeys[20] = true;
                return 74;
            }
            if (InerThereisOpenMillPCCondition2(8, 16) && MillFoundBarwanjya[24] && !BarwanjyaKeys[201])
            {
                BarwanjyaKeys[201] = true;
                return 75;
            }
            if (InerThereisOpenMillPCCondition2(1, 2) && MillFoundBarwanjya[29] && !BarwanjyaKeys[291] && !BarwanjyaKeys[20])
            {
                BarwanjyaKeys[20] = true;
                return 76;
            }
        }
        // As in group 5 of the Other half, the middle position 10 has two cross checks here. Key
        // 171 links it to code 66 and key 172 to code 94.
        if (InnerThereisOpenMillPC(9, 10, 11, 5))
        {
            if (InerThereisOpenMillPCCondition2(9, 16) && MillFoundBarwanjya[32] && !BarwanjyaKeys[323] && !BarwanjyaKeys[21])
            {
                BarwanjyaKeys[21] = true;
                return 77;
            }
            // Flag [17] is group 1 plus 16, since 2 sits in group 1 (1,2,3) but not with 10.
            if (InerThereisOpenMillPCCondition2(10, 2) && MillFoundBarwanjya[17] && !BarwanjyaKeys[171])
            {
                BarwanjyaKeys[171] = true;
                return 78;
            }
            if (InerThereisOpenMillPCCondition2(10, 18) && MillFoundBarwanjya[25] && !BarwanjyaKeys[172])
            {
                BarwanjyaKeys[172] = true;
                return 79;
            }
            if (InerThereisOpenMillPCCondition2(11, 12) && MillFoundBarwanjya[30] && !BarwanjyaKeys[303] && !BarwanjyaKeys[21])
            {
                BarwanjyaKeys[21] = true;
                return 80;
            }
        }
        // Key 22 guards codes 81 and 84. Keys 181 and 182 are shared with codes 69 and 97.
        if (InnerThereisOpenMillPC(11, 12, 13, 6))
        {
            if (InerThereisOpenMillPCCondition2(11, 10) && MillFoundBarwanjya[29] && !BarwanjyaKeys[294] && !BarwanjyaKeys[22])
            {
                BarwanjyaKeys[22] = true;
                return 81;
            }
            if (InerThereisOpenMillPCCondition2(12, 4) && MillFoundBarwanjya[18] && !BarwanjyaKeys[181])
            {
                BarwanjyaKeys[181] = true;
                return 82;
            }
            if (InerThereisOpenMillPCCondition2(12, 20) && MillFoundBarwanjya[26] && !BarwanjyaKeys[182])
            {
                BarwanjyaKeys[182] = true;
                return 83;
            }
            if (InerThereisOpenMillPCCondition2(13, 14) && MillFoundBarwanjya[31] && !BarwanjyaKeys[313] && !BarwanjyaKeys[22])
            {
                BarwanjyaKeys[22] = true;
                return 84;
            }
        }
        // Keys 191 and 192 tie codes 86 and 87 to codes 72 and 100.
        if (InnerThereisOpenMillPC(13, 14, 15, 7))
        {
            if (InerThereisOpenMillPCCondition2(13, 12) && MillFoundBarwanjya[30] && !BarwanjyaKeys[304] && !BarwanjyaKeys[23])
            {
                BarwanjyaKeys[23] = true;
                return 85;
            }
            if (InerThereisOpenMillPCCondition2(14, 6) && MillFoundBarwanjya[19] && !BarwanjyaKeys[191])
            {
                BarwanjyaKeys[191] = true;
                return 86;
            }
            if (InerThereisOpenMillPCCondition2(14, 22) && MillFoundBarwanjya[27] && !BarwanjyaKeys[192])
            {
                BarwanjyaKeys[192] = true;
                return 87;
            }
            if (InerThereisOpenMillPCCondition2(15, 16) && MillFoundBarwanjya[32] && !BarwanjyaKeys[324] && !BarwanjyaKeys[23])
            {
                BarwanjyaKeys[23] = true;
                return 88;
            }
        }
        // Wrapping group for ring 9 to 16. Keys 201 and 202 are shared with codes 75 and 103.
        if (InnerThereisOpenMillPC(15, 16, 9, 8))
        {
            if (InerThereisOpenMillPCCondition2(15, 14) && MillFoundBarwanjya[31] && !BarwanjyaKeys[314] && !BarwanjyaKeys[24])
            {
                BarwanjyaKeys[24] = true;
                return 89;
            }
            if (InerThereisOpenMillPCCondition2(16, 8) && MillFoundBarwanjya[20] && !BarwanjyaKeys[201])
            {
                BarwanjyaKeys[201] = true;
                return 90;
            }
            if (InerThereisOpenMillPCCondition2(16, 24) && MillFoundBarwanjya[28] && !BarwanjyaKeys[202])
            {
                BarwanjyaKeys[202] = true;
                return 91;
            }
            if (InerThereisOpenMillPCCondition2(9, 10) && MillFoundBarwanjya[29] && !BarwanjyaKeys[293] && !BarwanjyaKeys[24])
            {
                BarwanjyaKeys[24] = true;
                return 92;
            }
        }
        // Three-check group like group 9 of the Other half. Key 25 guards codes 93 and 95.
        if (InnerThereisOpenMillPC(17, 18, 19, 9))
        {
            if (InerThereisOpenMillPCCondition2(17, 24) && MillFoundBarwanjya[32] && !BarwanjyaKeys[325] && !BarwanjyaKeys[25])
            {
                BarwanjyaKeys[25] = true;
                return 93;
            }
            if (InerThereisOpenMillPCCondition2(18, 10) && MillFoundBarwanjya[21] && !BarwanjyaKeys[172])
            {
                BarwanjyaKeys[172] = true;
                return 94;
            }
            if (InerThereisOpenMillPCCondition2(19, 20) && MillFoundBarwanjya[30] && !BarwanjyaKeys[305] && !BarwanjyaKeys[25])
            {
                BarwanjyaKeys[25] = true;
                return 95;
            }
        }
        // Key 26 guards codes 96 and 98. Key 182 is shared with code 83.
        if (InnerThereisOpenMillPC(19, 20, 21, 10))
        {
            if (InerThereisOpenMillPCCondition2(19, 18) && MillFoundBarwanjya[29] && !BarwanjyaKeys[296] && !BarwanjyaKeys[26])
            {
                BarwanjyaKeys[26] = true;
                return 96;
            }
            if (InerThereisOpenMillPCCondition2(20, 12) && MillFoundBarwanjya[22] && !BarwanjyaKeys[182])
            {
                BarwanjyaKeys[182] = true;
                return 97;
            }
            if (InerThereisOpenMillPCCondition2(21, 22) && MillFoundBarwanjya[31] && !BarwanjyaKeys[315] && !BarwanjyaKeys[26])
            {
                BarwanjyaKeys[26] = true;
                return 98;
            }
        }
        // Key 27 guards codes 99 and 101. Key 192 is shared with code 87.
        if (InnerThereisOpenMillPC(21, 22, 23, 11))
        {
            if (InerThereisOpenMillPCCondition2(21, 20) && MillFoundBarwanjya[30] && !BarwanjyaKeys[306] && !BarwanjyaKeys[27])
            {
                BarwanjyaKeys[27] = true;
                return 99;
            }
            if (InerThereisOpenMillPCCondition2(22, 14) && MillFoundBarwanjya[23] && !BarwanjyaKeys[192])
            {
                BarwanjyaKeys[192] = true;
                return 100;
            }
            if (InerThereisOpenMillPCCondition2(23, 24) && MillFoundBarwanjya[32] && !BarwanjyaKeys[326] && !BarwanjyaKeys[27])
            {
                BarwanjyaKeys[27] = true;
                return 101;
            }
        }
        // Last ring group of the PC half. Key 28 guards codes 102 and 104, and key 202 is shared
        // with code 91.
        if (InnerThereisOpenMillPC(23, 24, 17, 12))
        {
            if (InerThereisOpenMillPCCondition2(23, 22) && MillFoundBarwanjya[31] && !BarwanjyaKeys[316] && !BarwanjyaKeys[28])
            {
                BarwanjyaKeys[28] = true;
                return 102;
            }
            if (InerThereisOpenMillPCCondition2(24, 16) && MillFoundBarwanjya[24] && !BarwanjyaKeys[202])
            {
                BarwanjyaKeys[202] = true;
                return 103;
            }
            if (InerThereisOpenMillPCCondition2(17, 18) && MillFoundBarwanjya[29] && !BarwanjyaKeys[295] && !BarwanjyaKeys[28])
            {
                BarwanjyaKeys[28] = true;
                return 104;
            }
        }
        // In the PC groups 13 to 16, each key in the 291 to 326 range also blocks one corner check
        // in the PC groups 1 to 12. For example, 291 blocks code 76.
        if (InnerThereisOpenMillPC(2, 10, 18, 13))
        {
            // Flag [20] is group 4 plus 16, found as for code 41.
            if (InerThereisOpenMillPCCondition2(2, 1) && MillFoundBarwanjya[20] && !BarwanjyaKeys[291])
            {
                BarwanjyaKeys[291] = true;
                return 105;
            }
            if (InerThereisOpenMillPCCondition2(2, 3) && MillFoundBarwanjya[18] && !BarwanjyaKeys[292])
            {
                BarwanjyaKeys[292] = true;
                return 106;
            }
            if (InerThereisOpenMillPCCondition2(10, 9) && MillFoundBarwanjya[24] && !BarwanjyaKeys[293])
            {
                BarwanjyaKeys[293] = true;
                return 107;
            }
            if (InerThereisOpenMillPCCondition2(10, 11) && MillFoundBarwanjya[22] && !BarwanjyaKeys[294])
            {
                BarwanjyaKeys[294] = true;
                return 108;
            }
            if (InerThereisOpenMillPCCondition2(18, 17) && MillFoundBarwanjya[28] && !BarwanjyaKeys[295])
            {
                BarwanjyaKeys[295] = true;
                return 109;
            }
            if (InerThereisOpenMillPCCondition2(18, 19) && MillFoundBarwanjya[26] && !BarwanjyaKeys[296])
            {
                BarwanjyaKeys[296] = true;
                return 110;
            }
        }
        // Flag indexes here are those of group 14 in the Other half plus 16, so (4,3) reads [17]
        // where code 47 read [1].
        if (InnerThereisOpenMillPC(4, 12, 20, 14))
        {
            if (InerThereisOpenMillPCCondition2(4, 3) && MillFoundBarwanjya[17] && !BarwanjyaKeys[301])
            {
                BarwanjyaKeys[301] = true;
                return 111;
            }
            if (InerThereisOpenMillPCCondition2(4, 5) && MillFoundBarwanjya[19] && !BarwanjyaKeys[302])
            {
                BarwanjyaKeys[302] = true;
                return 112;
            }
            if (InerThereisOpenMillPCCondition2(12, 11) && MillFoundBarwanjya[21] && !BarwanjyaKeys[303])
            {
                BarwanjyaKeys[303] = true;
                return 113;
            }
            if (InerThereisOpenMillPCCondition2(12, 13) && MillFoundBarwanjya[23] && !BarwanjyaKeys[304])
            {
                BarwanjyaKeys[304] = true;
                return 114;
            }
            if (InerThereisOpenMillPCCondition2(20, 19) && MillFoundBarwanjya[25] && !BarwanjyaKeys[305])
            {
                BarwanjyaKeys[305] = true;
                return 115;
            }
            if (InerThereisOpenMillPCCondition2(20, 21) && MillFoundBarwanjya[27] && !BarwanjyaKeys[306])
            {
                BarwanjyaKeys[306] = true;
                return 116;
            }
        }
        // Keys 311 to 316 block codes 70, 74, 84, 89, 98 and 102 in that order.
        if (InnerThereisOpenMillPC(6, 14, 22, 15))
        {
            if (InerThereisOpenMillPCCondition2(6, 5) && MillFoundBarwanjya[18] && !BarwanjyaKeys[311])
            {
                BarwanjyaKeys[311] = true;
                return 117;
            }
            if (InerThereisOpenMillPCCondition2(6, 7) && MillFoundBarwanjya[20] && !BarwanjyaKeys[312])
            {
                BarwanjyaKeys[312] = true;
                return 118;
            }
            if (InerThereisOpenMillPCCondition2(14, 13) && MillFoundBarwanjya[22] && !BarwanjyaKeys[313])
            {
                BarwanjyaKeys[313] = true;
                return 119;
            }
            if (InerThereisOpenMillPCCondition2(14, 15) && MillFoundBarwanjya[24] && !BarwanjyaKeys[314])
            {
                BarwanjyaKeys[314] = true;
                return 120;
            }
            if (InerThereisOpenMillPCCondition2(22, 21) && MillFoundBarwanjya[26] && !BarwanjyaKeys[315])
            {
                BarwanjyaKeys[315] = true;
                return 121;
            }
            if (InerThereisOpenMillPCCondition2(22, 23) && MillFoundBarwanjya[28] && !BarwanjyaKeys[316])
            {
                BarwanjyaKeys[316] = true;
                return 122;
            }
        }
        // Keys 321 to 326 block codes 65, 73, 77, 88, 93 and 101 in that order.
        if (InnerThereisOpenMillPC(8, 16, 24, 16))
        {
            if (InerThereisOpenMillPCCondition2(8, 1) && MillFoundBarwanjya[17] && !BarwanjyaKeys[321])
            {
                BarwanjyaKeys[321] = true;
                return 123;
            }
            if (InerThereisOpenMillPCCondition2(8, 7) && MillFoundBarwanjya[19] && !BarwanjyaKeys[322])
            {
                BarwanjyaKeys[322] = true;
                return 124;
            }
            if (InerThereisOpenMillPCCondition2(16, 9) && MillFoundBarwanjya[21] && !BarwanjyaKeys[323])
            {
                BarwanjyaKeys[323] = true;
                return 125;
            }
            if (InerThereisOpenMillPCCondition2(16, 15) && MillFoundBarwanjya[23] && !BarwanjyaKeys[324])
            {
                BarwanjyaKeys[324] = true;
                return 126;
            }
            if (InerThereisOpenMillPCCondition2(24, 17) && MillFoundBarwanjya[25] && !BarwanjyaKeys[325])
            {
                BarwanjyaKeys[325] = true;
                return 127;
            }
            if (InerThereisOpenMillPCCondition2(24, 23) && MillFoundBarwanjya[27] && !BarwanjyaKeys[326])
            {
                BarwanjyaKeys[326] = true;
                return 128;
            }
        }

        // Reached when no group test passes, or when every check that passes on its pair test and
        // flag already has a key set. Nothing is written to BarwanjyaKeys in that case.
        return 0;
    }
}
