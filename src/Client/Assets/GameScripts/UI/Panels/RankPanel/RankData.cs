// Rank list shown in the rank panel.
public enum RankData
{
    NONE,
    DWNOW,
    DWREAL = DWNOW,
    DWHISTORY,
    JSPWNOW,
    JSPWHISTORY,
    JSDZNOW,
    JSDZHISTORY,
    JSXSNOW,
    JSXSHISTORY,
    lENGTHNOW,
    lENGTHHISTORY,
    POPULARYNOW,
    POPULARYHISTORY,
    RUNEHISTORY,
}
