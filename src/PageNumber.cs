// The game's pages (scenes). A page's name is its scene name (GotoScene(page.ToString())), and
// the mini-games P001..P007 are numbered one after another (PMiniGame's next button adds 1).
// RoleDress, Cooking, Spa, Design and Dessert are the race quest's names for the mini-games that
// the café (building 007) may ask for first; MainScene stores them as ints and PMiniGame compares
// the stored int with its own page, so each shares its mini-game's value. An enum value with two
// names prints the name declared first, so those names come last and print as the scene name
// (P001...), which is also the "SceneTipContent_P00x" string that SceneTipDialog shows.
// GameProgressData's race value uses 0 (none asked yet) and 1 (done): no mini-game has those.
public enum PageNumber
{
    MainPage = 0,
    TitleVideo = 1,
    Main = 2,
    P001 = 3,
    P002 = 4,
    P003 = 5,
    P004 = 6,
    P005 = 7,
    P006 = 8,
    P007 = 9,

    RoleDress = P001,
    Cooking = P002,
    Spa = P003,
    Design = P004,
    Dessert = P006,
}
