/*
 * Fills a newly created reservation database with demo data: two cinemas, three movies, a random
 * number of screenings over the coming days, and a random set of bookings with seats for each
 * screening. Seed builds the whole object graph. Cinemas, movies and screenings are added to the
 * context directly, while bookings and seats are reached only through the screenings' and
 * bookings' collections. A single Random drives every choice and is handed to the two helpers,
 * which build customer names and Prague addresses from the static word lists. Because every value
 * is random, each newly created database gets different data.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace ReservationPortal.Entities
{
    /// <summary>
    /// Deriving from Entity Framework's CreateDatabaseIfNotExists means Seed runs only when this
    /// initializer creates the database. Against an existing database nothing here executes, so
    /// changing the seed data has no effect until the database is recreated.
    /// </summary>
    public class Initializer : System.Data.Entity.CreateDatabaseIfNotExists<ReservationDbContext>
    {
        /// <summary>
        /// Surnames in upper case with Czech diacritics. They are only read, by GenerateRandomName,
        /// which picks one uniformly by index.
        /// </summary>
        private static string[] lastNames = new string[] { "NOVÁK", "SVOBODA", "NOVOTNÝ", "DVOŘÁK", "ČERNÝ", "PROCHÁZKA", "KUČERA", "VESELÝ", "HORÁK", "NĚMEC", "MAREK", "POKORNÝ", "POSPÍŠIL", "HÁJEK", "JELÍNEK", "KRÁL", "RŮŽIČKA", "BENEŠ", "FIALA", "SEDLÁČEK", "DOLEŽAL", "ZEMAN", "KOLÁŘ", "KREJČÍ", "NAVRÁTIL", "ČERMÁK", "URBAN", "VANĚK", "BLAŽEK", "KŘÍŽ", "KRATOCHVÍL", "KOVÁŘ", "BARTOŠ", "KOPECKÝ", "VLČEK", "POLÁK", "MUSIL", "ŠIMEK", "KONEČNÝ", "MALÝ", "ČECH", "KADLEC", "ŠTĚPÁNEK", "HOLUB", "STANĚK", "DOSTÁL", "SOUKUP", "ŠŤASTNÝ", "MAREŠ", "MORAVEC", "SÝKORA", "TICHÝ", "VALENTA", "VÁVRA", "MATOUŠEK", "ŘÍHA", "BLÁHA", "ŠEVČÍK", "BUREŠ", "HRUŠKA", "PAVLÍK", "DUŠEK", "MAŠEK", "HRUBÝ", "HAVLÍČEK", "JANDA", "MACH", "LIŠKA", "BERAN", "BEDNÁŘ", "VÍTEK", "VACEK", "ŽÁK", "BÁRTA", "MACHÁČEK", "TOMAN", "KAŠPAR", "ŠMÍD", "MÜLLER", "SEDLÁK", "ŠVEC", "TŮMA", "STEJSKAL", "JAROŠ", "NGUYEN", "STRNAD", "JEŽEK", "BÍLEK", "SLAVÍK", "NĚMEČEK", "HORVÁTH", "MATĚJKA", "BERÁNEK", "HORÁČEK", "FIŠER", "TESAŘ", "KRAUS", "KUBÍČEK", "BROŽ", "HAVEL", "PROKOP", "KOHOUT", "PAVLÍČEK", "HAVLÍK", "KLÍMA", "SUCHÝ", "JANEČEK", "ŠULC", "PEŠEK", "PETR", "JANOUŠEK", "RICHTER", "ČÍŽEK", "SOUČEK", "ŠPAČEK", "STRAKA", "JEDLIČKA", "KOZÁK", "FILIP", "URBÁNEK", "KOVAŘÍK", "HANÁK", "ZAPLETAL", "JEŘÁBEK", "ČERVENKA", "ADÁMEK", "HAVELKA", "TOMÁŠEK", "VRBA", "HLAVÁČEK", "MRÁZEK", "STEHLÍK", "MÁLEK", "DANĚK", "PŘIBYL", "HOLÝ", "HLADÍK", "ŠTĚPÁN", "KUBÍK", "BENDA", "HRDLIČKA", "DVOŘÁČEK", "PAVELKA", "KOVÁČ", "LINHART", "VLK", "MICHÁLEK", "ADAMEC", "ŠINDELÁŘ", "KOČÍ", "NOVÝ", "VOLF", "ŠRÁMEK", "BRABEC", "VRÁNA", "ZELENKA", "KLIMEŠ", "BŘEZINA", "ŘEHÁK", "TUREK", "HLAVÁČ", "VÁŇA", "KRÁTKÝ", "MACEK", "ŘEZNÍČEK", "SLÁMA", "KOŘÍNEK", "SUCHÁNEK", "JÍLEK", "POLÁŠEK", "DAVID", "CHARVÁT", "MARTÍNEK", "TRNKA", "PTÁČEK", "NOVÁČEK", "STRÁNSKÝ", "BURIAN", "DLOUHÝ", "ŠÍMA", "ČAPEK", "HOŠEK", "SLÁDEK", "POLÁČEK", "DOHNAL", "LUKEŠ", "HANUŠ", "VAŠÍČEK", "HOLEČEK", "SOBOTKA", "KROUPA", "MALÍK", "KUBÁT", "ŠVARC", "KOMÁREK", "VODIČKA", "VÁLEK", "ŠEBESTA", "GREGOR", "NOSEK", "VLACH", "FOJTÍK", "ŠEDIVÝ", "MRÁZ", "SIKORA", "SLEZÁK", "KUCHAŘ", "ZAJÍČEK", "PROKEŠ", "SMETANA", "KOPŘIVA", "STARÝ", "ŽÁČEK", "CHALOUPKA", "KOUDELKA", "BARTOŇ", "KALINA", "ČERVENÝ", "DUFEK", "KARÁSEK", "BURDA", "MIKEŠ", "PŘIKRYL", "VLASÁK", "VONDRÁČEK", "HORKÝ", "MAJER", "DUDA", "PÁNEK", "HOFMAN", "ONDRÁČEK", "KOCOUREK", "ŠEBEK", "ADAM", "ŠTĚRBA", "DIVIŠ", "BOHÁČ", "HUDEC", "BALÁŽ", "VÁCLAVÍK", "PETŘÍK", "JINDRA", "KOUBA", "CHALUPA", "DOLEŽEL", "RADA", "COUFAL", "TOMEK", "UHLÍŘ", "VAŠEK", "KUNC", "ZAHRADNÍK", "MINAŘÍK", "JIRÁSEK", "ZAVADIL", "ZAJÍC", "TRÁVNÍČEK", "BAUER", "HAVRÁNEK", "KULHÁNEK", "KVAPIL", "ŠKODA", "VEČEŘA", "PECH", "SKÁLA", "BÍLÝ", "MAREČEK", "KŘIVÁNEK", "PETERKA", "HOVORKA", "ČEJKA", "UHER", "LANGER", "SMEJKAL", "DRÁBEK", "FORMÁNEK", "ŽIŽKA", "VANÍČEK", "MELICHAR", "BARTÁK", "LUKÁŠ", "SIVÁK", "MARTINEK", "HUBÁČEK", "TUČEK", "BERKA", "ŘEZÁČ", "ZATLOUKAL", "ŠIMON", "HANZLÍK", "SKLENÁŘ", "KOCIÁN", "ČERVINKA", "HAMPL", "FRANC", "DOBEŠ", "TROJAN", "KOUTNÝ", "BALOG", "PELIKÁN", "NEČAS", "VÁCHA", "VEVERKA", "KOŠŤÁL", "KUPKA", "KŘÍŽEK", "NEUMANN", "KOZEL", "HRADIL", "MORÁVEK", "KOS", "VÍT", "JONÁŠ", "KUBÍN", "SMOLÍK", "JANÍK", "POPELKA", "BOČEK", "VÁGNER", "RYŠAVÝ", "MALINA", "HRDINA", "KUBEŠ", "LORENC", "HOUDEK", "BUCHTA", "ŠUBRT", "HORA", "MARTINEC", "ELIÁŠ", "LANG", "PRAŽÁK", "GÁBOR", "SKALICKÝ", "PEKÁREK", "KOLAŘÍK", "ČÁP", "ČERVEŇÁK", "HLOUŠEK", "SEIDL", "ŠAFRÁNEK", "ŠIMŮNEK", "KAFKA", "JANÍČEK", "VACULÍK", "MUCHA", "VALÁŠEK", "KŘENEK", "LACINA", "ZELENÝ", "PRŮŠA", "POLÍVKA", "ZEMÁNEK", "VYSKOČIL", "NEJEDLÝ", "JANKŮ", "ZELINKA", "SOCHOR", "KRÁLÍK", "BLAHA", "VALA", "NEDVĚD", "PLACHÝ", "SCHNEIDER", "SAMEK", "SMUTNÝ", "ŠMEJKAL", "HUDEČEK", "BAREŠ", "MAŘÍK", "DEMETER", "HOMOLA", "CHLÁDEK", "HOLÍK", "BÖHM", "DOUBEK", "ŠESTÁK", "DOČKAL", "KLEIN", "KUBA", "ČONKA", "SOJKA", "PECHA", "KOSTKA", "BRÁZDA", "HOMOLKA", "LUDVÍK", "TOMÁNEK", "PILAŘ", "HYNEK", "VOTAVA", "KARAS", "HERMAN", "ANTOŠ", "HUSÁK", "MENŠÍK", "VERNER", "PRCHAL", "KOUBEK", "FERENC", "HLAVATÝ", "MATULA", "JAKUBEC", "VANĚČEK", "KOLÁČEK", "STUCHLÍK", "DANIEL", "SLABÝ", "MACHALA", "CHOVANEC", "SOKOL", "MATUŠKA", "VONDRA", "BUČEK", "KAŠPÁREK", "PLAČEK", "ZIMA", "VOJÁČEK", "KOHOUTEK", "KOTEK", "POLÁCH", "VOJTA", "JANOVSKÝ", "HÁLA", "KOUŘIL", "MIKULA", "ZBOŘIL", "ŠIMEČEK", "ZÁMEČNÍK", "SCHWARZ", "KLEMENT", "VALEŠ", "VARGA", "CHYTIL", "DOLEJŠ", "ZÁRUBA", "WOLF", "HORVÁT", "CÍSAŘ", "DUBSKÝ", "KREJČÍK", "KUDRNA", "SLAVÍČEK", "SPÁČIL", "DUDEK", "HRON" };
        /// <summary>
        /// Given names, also upper case, paired with a surname in GenerateRandomName. The list must
        /// stay non-empty, or r.Next(Length) would return 0 and indexing would throw.
        /// </summary>
        private static string[] firstNames = new string[] { "JIŘÍ", "JAN", "PETR", "JOSEF", "PAVEL", "JAROSLAV", "MARTIN", "TOMÁŠ", "MIROSLAV", "FRANTIŠEK", "ZDENĚK", "VÁCLAV", "MICHAL", "KAREL", "MILAN", "VLADIMÍR", "LUKÁŠ", "DAVID", "JAKUB", "LADISLAV", "STANISLAV", "ROMAN", "ONDŘEJ", "ANTONÍN", "RADEK", "MAREK", "DANIEL", "VOJTĚCH", "MILOSLAV", "FILIP", "IVAN", "JAROMÍR", "ADAM", "ALEŠ", "LIBOR", "OLDŘICH", "VLASTIMIL", "RUDOLF", "JINDŘICH", "MILOŠ", "LUBOMÍR", "PATRIK", "MATĚJ", "DOMINIK", "ROBERT", "LUBOŠ", "BOHUMIL", "RADIM", "RICHARD", "IVO", "ROSTISLAV", "ŠTĚPÁN", "DUŠAN", "VÍT", "LUDĚK", "VLADISLAV", "BOHUSLAV", "KAMIL", "ALOIS", "JÁN", "JOZEF", "ZBYNĚK", "VIKTOR", "ŠTEFAN", "VASYL", "MICHAEL", "EDUARD", "VÍTĚZSLAV", "EMIL", "RENÉ", "MARCEL", "PETER", "MATYÁŠ", "LUDVÍK", "ŠIMON", "DALIBOR", "RADOMÍR", "OTAKAR", "BEDŘICH" };
        /// <summary>
        /// Street names for GenerateRandomAddress, in mixed case unlike the name lists. A few
        /// entries, such as "Na Trati", appear twice, so they are drawn twice as often as the
        /// others.
        /// </summary>
        private static string[] streets = new string[] { "8. května", "28. října", "Akademická", "Akátová", "Aksamitova", "Albertova", "Aldova", "Aloise Rašína", "Alšova", "Andělská", "Arbesova", "Arnoldova", "Baarova", "Babíčkova", "Bacherova", "Balbínova", "Balcárkova", "Barákova", "Bartošova", "Barvířská", "Bělidelská", "Bendlova", "Beneše Třebízského", "Benýškova", "Beskydská", "Bezručova", "Bieblova", "Bílkova", "Biskupské náměstí", "Blahoslavova", "Blanická", "Blažejské náměstí", "Blodkovo náměstí", "Boční", "Bohuslava Martinů", "Boleslavova", "Borůvková", "Bořivojova", "Boženy Němcové", "Božetěchova", "Božkova", "Brandlova", "Bratří Čapků", "Bratří Wolfů", "Brněnská", "Brožíkova", "Brunclíkova", "Brusinková", "Bryksova", "Břetislavova", "Březinova", "Bukovanská", "Bulharská", "Buzulucká", "Bystrovanská", "Bystřinova", "Ctiradova", "Cyrilometodějské náměstí", "Cyrilská", "Čadova", "Čajkovského", "Čapka Choda", "Čapky Drahlovského", "Čechova", "Čelakovského", "Černá cesta", "Černochova", "Černovírská", "Česká čtvrť", "Českobratrská", "Dalimilova", "Dánská", "Darwinova", "Dělnická", "Demlova", "Denisova", "Divadelní", "Divišova", "Dlouhá", "Dobnerova", "Dobrovského", "Dolanská", "Dolní hejčínská", "Dolní náměstí", "Dolní novosadská", "Dolní úlehla", "Domovina", "Dómská", "Dr. Milady Horákové", "Družební", "Družstevní", "Dukelská", "Durychova", "Dvorská", "Dvorského", "Dvořákova", "Dykova", "E. F. Buriana", "Edisonova", "Edvarda Beneše", "Einsteinova", "Elišky Junkové", "Elišky Krásnohorské", "Emy Destinnové", "Erbenova", "Erenburgova", "Farského", "Fibichova", "Finská", "Fischerova", "Florykova", "Foerstrova", "Fragnerova", "Frajtovo náměstí", "Franklinova", "Fügnerova", "Gagarinova", "Geislerova", "Generála Fajtla", "Generála Píky", "Gogolova", "Gorazdovo náměstí", "Gorkého", "Grégrova", "Grónská", "Hakenova", "Hálkova", "Hamerská", "Hanácká", "Hanáckého pluku", "Handkeho", "Hanušova", "Hany Kvapilové", "Haškova", "Havelkova", "Havlíčkova", "Helceletova", "Heleny Malířové", "Hellerova", "Helsinská", "Herrmannova", "Heydukova", "Heyrovského", "Hildebrantova", "Hliník", "Hlušovická", "Hněvotínská", "Hodolanská", "Holečkova", "Holická", "Hollarova", "Holubova", "Horecká", "Horní hejčínská", "Horní lán", "Horní náměstí", "Horní úlehla", "Horova", "Hrachoviska", "Hraniční", "Hrnčířská", "Husitská", "Húskova", "Husova", "Hviezdoslavova", "Hybešova", "Hynaisova", "Chaloupky", "Charkovská", "Chelčického", "Chodská", "Chválkovická", "I. P. Pavlova", "Ibsenova", "Jablonského", "Jahodová", "Jakoubka ze Stříbra", "Jana Koziny", "Jana Zrzavého", "Janáčkova", "Janíčkova", "Janouškova", "Janského", "Jaromírova", "Jarmily Glazarové", "Járy da Cimrmana", "Jaselská", "Jasmínová", "Javorová", "Javoříčská", "Ječmínkova", "Jeremenkova", "Jeremiášova", "Jeronýmova", "Jesenická", "Ježkova", "Jihoslovanská", "Jilemnického", "Jílová", "Jiráskova", "Jiříčkova", "Jiřího z Poděbrad", "Jižní", "Josefa Beka", "Jožky Jabůrkové", "Junácká", "Jungmannova", "K Dolečku", "K Hájence", "K Lesíku", "K Mlýnku", "K Mrazírnám", "K Sídlišti", "Kačení", "Kafkova", "Kališnická", "Kampelíkova", "Kanadská", "Kapucínská", "Karafiátová", "Karolíny Světlé", "Kašparova", "Kaštanová", "Kateřinská", "Kavaleristů", "Ke Stromkům", "Keltská", "Keplerova", "Kischova", "Klicperova", "Klimeckého", "Klostermannova", "Kluče", "Klusalova", "Kmochova", "Knechtlova", "Kollárovo náměstí", "Kolmá", "Kolumbova", "Komenského", "Konradova", "Koperníkova", "Kopretinová", "Kosinova", "Kovařovicova", "Kovářská", "Kozí", "Koželužská", "Kožušanská", "Kpt. Jaroše", "Kpt. Nálepky", "Krakovská", "Krameriova", "Krapkova", "Krátká", "Krejčího", "Krokova", "Křelovská", "Křičkova", "Křivá", "Křižíkova", "Křížkovského", "Kšírova", "Kubatova", "Kubíčkova", "Kusá", "Kyselovská", "Ladova", "Lafayettova", "Lamblova", "Lazecká", "Legionářská", "Lenhartova", "Lermontovova", "Lesní", "Letců", "Libušina", "Lidická", "Lindnerova", "Lipenská", "Liškovská", "Litovelská", "Lolkova", "Lomená", "Lošovská", "Luční", "Lužická", "Lužní", "Mahlerova", "Máchalova", "Machátova", "Máchova", "Malé Vlčiny", "Malinová", "Malinovského", "Mánesova", "Mariánská", "Marie Pospíšilové", "Marie Pujmanové", "Martinova", "Masarykova třída", "Matěje z Janova", "Matochova", "Menšíkova", "Metodějská", "Michalská", "Michalské stromořadí", "Milíčova", "Mišákova", "Mlčochova", "Mlýnská", "Mojmírova", "Moravská", "Mošnerova", "Mozartova", "Mrštíkovo náměstí", "Myslbekova", "Myslivecká", "Na Bystřičce", "Na Dílkách", "Na Hradě", "Na Hrázi", "Na Chmelnici", "Na Kopci", "Na Krejnici", "Na Letné", "Na Loučkách", "Na Luhu", "Na Lukách", "Na Padělkách", "Na Partkách", "Na Pažitu", "Na Pevnůstce", "Na Příhonu", "Na Pusté", "Na Rybníčku", "Na Sezníku", "Na Stráni", "Na Struze", "Na Střelnici", "Na Suchých loukách", "Na Šibeníku", "Na Tabulovém vrchu", "Na Trati", "Na Trati", "Na Trávníku", "Na Vlčinci", "Na Vozovce", "Na Vršku", "Na Vyhlídce", "Na Výsluní", "Na Zábraní", "Na Zahrádkách", "Na Zákopě", "Na Zákopě", "Nábřeží", "nábřeží Přemyslovců", "Nad Lánem", "Nálevkova", "náměstí Národních hrdinů", "náměstí Republiky", "Náprstkova", "náves Svobody", "Návětrná", "Nedbalova", "Nedvědova", "Neklanova", "Nerudova", "Neředínská", "Nešporova", "Nešverova", "Neumannova", "Nezvalova", "Norská", "Novosadský dvůr", "Nová hejčínská", "Nový dvůr", "Okružní", "Olbrachtova", "Oldřichova", "Olšová", "Ondřejova", "Opletalova", "Ořechová", "Ostravská", "Ostružinová", "Ostružnická", "Ovesná", "Palackého", "Palachovo náměstí", "Panská", "Partyzánská", "Pasteurova", "Pastoušky", "Pavelčákova", "Pavelkova", "Pavelkova", "Pavlovická", "Peckova", "Pekární", "Pekařská", "Peřinova", "Pešinova", "Peškova", "Petelinova", "Petřkova", "Pionýrská", "Pilotů", "Písečná", "Pittsburská", "Pod Bořím", "Pod Hvězdárnou", "Pod Hvězdou", "Pod Kostelem", "Pod Lesem", "Pod Letištěm", "Pod Lipami", "Pod Strání", "Pode Mlýnem", "Poláčkova", "Politických vězňů", "Polívkova", "Polní", "Polská", "Pöttingova", "Poupětova", "Povelská", "Požárníků", "Pplk. Sochora", "Praskova", "Prašná", "Pražská", "Profesora Fuky", "Prokopa Holého", "Průchodní", "Průmyslová", "Přáslavská", "Před Lipami", "Přehradní", "Přemysla Oráče", "Přerovská", "Příčná", "Přichystalova", "Purkrabská", "Purkyňova", "Puškinova", "Radíkovská", "Radova", "Raisova", "Reaganova", "Rejskova", "Remešova", "Republikánská", "Resslova", "Revoluční", "Riegrova", "Roháče z Dubé", "Rokycanova", "Rolsberská", "Rooseveltova", "Rošického", "Rožňavská", "Rubešova", "Ručilova", "Rudolfa Smahela", "Rumunská", "Růženy Svobodové", "Růžová", "Rybářská", "Rybízová", "Rybniční", "Řepčínská", "Řezáčova", "Řezníčkova", "Římská", "Sadové náměstí", "Selské náměstí", "Severní", "Schweitzerova", "Sibiřská", "Sienkiewiczova", "Skopalíkova", "Skřivánčí", "Skupova", "Sládkova", "Sladkovského", "Sladovní", "Slavonínská", "Slovanská", "Slovenská", "Slunečná", "Smetanova", "Smrčkova", "Sobieského", "Sokolovská", "Sokolská", "Sportovní", "Stará Přerovská", "Stará víska", "Starého", "Starodružiníků", "Staškova", "Stiborova", "Stratilova", "Strmá", "Střední hejčínská", "Střední novosadská", "Studentská", "Stupkova", "Sudova", "Sukova", "Sušilovo náměstí", "Svatoplukova", "Svolinského", "Synkova", "Šafaříkova", "Šantova", "Šemberova", "Šeříková", "Ševčíkova", "Šípková", "Školní", "Škrétova", "Škroupova", "Šlechtitelů", "Šlikova", "Šmeralova", "Šmerdova", "Špálova", "Štěpánovská", "Šternberská", "Štítného", "Štolbova", "Štúrova", "Štursova", "Šubova", "Švabinského", "Švédská", "Švermova", "Táboritů", "Táborská", "Technologická", "Teichmannova", "Tererovo náměstí", "Thomayerova", "Tolstého", "Tomkova", "Topolová", "Tovačovského", "Tovární", "Trnkova", "Trocnovská", "Třešňová", "třída 1. máje", "třída 17. listopadu", "třída Kosmonautů", "třída Míru", "třída Spojenců", "třída Svobody", "třída Svornosti", "Turečkova", "Tvrdíkova", "Tylova", "Týnecká", "Tyršova", "U Ambulatoria", "U Botanické zahrady", "U Cihelny", "U Cukrovaru", "U Dětského domova", "U Dvora", "U Háje", "U Hradeb", "U Hradiska", "U Hráze", "U Hřiště", "U Husova sboru", "U Kapličky", "U Kovárny", "U Kříže", "U Lávky", "U Letiště", "U Městského dvora", "U Místní dráhy", "U Morávky", "U Mlýnského potoka", "U Nemilanky", "U Ovčačky", "U Panelárny", "U Parčíku", "U Pazderny", "U Pekárny", "U Pivovaru", "U Podjezdu", "U Potoka", "U Prachárny", "U Reálky", "U Romzy", "U Rybářských stavů", "U Silnice", "U Skalky", "U Sokolovny", "U Solných mlýnů", "U Soutoku", "U Sportovní haly", "U Stadionu", "U Staré Moravy", "U Stavu", "U Sv. Jana", "U Výpadu", "U Zahrádek", "Uhelná", "Univerzitní", "Urxova", "Ústavní", "Úvoz", "Úzká", "V Hlinkách", "V Kotlině", "V Křovinách", "V Kukle", "V Polích", "V Rynkách", "Václava III.", "Václavkova", "Václavské náměstí", "Vahalíkova", "Valašská", "Valdenská", "Vančurova", "Vaníčkova", "Varšavské náměstí", "Vejdovského", "Veleslavínova", "Velkomoravská", "Větrná", "Veverkova", "Vídeňská", "Vikingská", "Vitáskova", "Vítězství", "Vlkova", "Vodární", "Vojanova", "Voskovcova", "Vratislavova", "Vrbová", "Vrchlického", "Vrchní", "Výstavní", "Wanklova", "Wellnerova", "Werichova", "Wintrova", "Wittgensteinova", "Wolkerova", "Wurmova", "Za Humny", "Za Kostelem", "Za Mlýnem", "Za Moravou", "Za Nemocnicí", "Za Poštou", "Za Školou", "Za Vodojemem", "Za Zlatou koulí", "Zahradní", "Zámečnická", "Zamenhofova", "Zamykalova", "Západní", "Zedníkova", "Zelená", "Zengrova", "Zeyerova", "Zikmundova", "Zikova", "Zirmova", "Zlaté doly", "Zolova", "Zrinského", "Ztracená", "Železniční", "Želivského", "Žerotínovo náměstí", "Žilinská", "Žitná", "Žižkovo náměstí" };

        /// <summary>
        /// Builds the sample graph in memory and hands it to the context. It does not save itself;
        /// the framework saves after Seed returns. The steps run in this order: halls, films, then
        /// screenings, each with its bookings and their seats.
        /// </summary>
        protected override void Seed(ReservationDbContext context)
        {
            // One instance is created here and passed to both helpers. Creating a new Random for
            // each call in quick succession could repeat values, because the default seed on .NET
            // Framework is time-based.
            Random r = new Random();

            // Exactly two halls, because screenings alternate between them with i % 2. Adding a
            // third hall here would not put it into use unless that modulus changes too.
            Cinema[] cinemas = new Cinema[2];
            // The larger hall, 25 rows of 18 seats. With 18 seats and a group of 4, startAt runs
            // from 0 to 13, so the highest seat used is 17.
            cinemas[0] = new Cinema { Name = "Multikino ABC", Rows = 25, SeatsInRow = 18 };
            // Sixteen rows is the smallest hall. Booking j is placed in row j + 1, and j never
            // exceeds 14, so every booking fits in this hall, rows being counted from 1.
            cinemas[1] = new Cinema { Name = "Filmový klub komediantů", Rows = 16, SeatsInRow = 15 };
            // Screenings below refer to these same Cinema objects. That is why every screening in
            // a hall shares one cinema entity instead of creating copies.
            context.Cinemas.Add(cinemas[0]);
            context.Cinemas.Add(cinemas[1]);

            // Three films, picked by i % 3. The film sequence therefore repeats every third
            // screening, while the hall sequence repeats every second.
            Movie[] movies = new Movie[3];
            // The descriptions are long free text. Any length limit on the Description column in
            // the model has to accept them, or saving the seed fails.
            movies[0] = new Movie { Name = "Žhavá sedla", Description = "Děj filmu se odehrává v roce 1874 (tedy 100 let před natočením filmu) v městečku Rock Ridge, kde se všichni jmenují Johnson a jehož se chtějí zmocnit bandité, aby mohli levně skoupit všechny pozemky, než sem dorazí železnice. Jejich plány ovšem zhatí neohrožený černošský šerif Bart (Cleavon Little) a opilecký pistolník Jim, dříve nazývaný The Waco Kid (Gene Wilder). Jak je jeho zvykem, vrší Mel Brooks jeden gag za druhým a vyžívá se ve zcela absurdních scénách (šerif bere sám sebe jako rukojmí, Indiáni mluví jidiš). Film měl značný ohlas i v odborných kruzích a byl nominován na tři Oscary (střih, titulní píseň a vedlejší ženský herecký výkon - M. Kahnová). (oficiální text distributora)" };
            movies[1] = new Movie { Name = "Bláznivý příběh Robina Hooda", Description = "Jeruzalém roku 1125. Z vlhké kobky maurského vězení odvážně a poněkud nezvykle prchá zasloužilý účastník křižáckého tažení Robin z Loxley (Cary Elwes). Po návratu do rodné Anglie ho ovšem čeká trpké zklamání. Tatínek je mrtvý, sourozenci mrtví, věrný pes mrtvý a oblíbená kočka zadušená posledním členem rodiny - přítulnou zlatou rybkou. Navíc hrad zabavený kvůli nezaplaceným daním. Podivný vděk za bojové zásluhy. Ovšem, co by jiného zlomilo a možná i dohnalo k sebevraždě, to Robina, už brzy Hooda, posílí. Statečně vyráží do temných hvozdů a dává dohromady svou zbojnickou partu. A to si pište, že to jsou daleko ostřejší a hlavně mnohem zábavnější chlápkové než ti, které měl ve své družině Kevin Costner. Pochopitelně je tu i mrzký rottinghamský šerif a dočasný, ale o to podlejší panovník Jan. A taky luzná Mariana, jejímž největším problémem je momentálně pás cudnosti z vysoce kvalitní oceli. Poslední dobou ji začíná být zatraceně těsný... (oficiální text distributora)" };
            movies[2] = new Movie { Name = "Drákuloviny", Description = "Další lákadlo z mysli Mela Brookse. Tentokráte si dělá srandu z mýtu o Draculovi. Normální, bohatí angličané jsou napadáni Draculou a doktor Van Helsing je musí chránit. (oficiální text distributora)" };
            // Added explicitly, like the cinemas, so each film is stored once even though several
            // screenings point to it.
            context.Movies.Add(movies[0]);
            context.Movies.Add(movies[1]);
            context.Movies.Add(movies[2]);

            // r.Next(10) returns 0 to 9, so there are 10 to 19 screenings. Two screenings fall on
            // each day, so they cover 5 to 10 days.
            int numPerformances = r.Next(10) + 10;
            for (int i = 0; i < numPerformances; i++)
            {
                // Integer division pairs the screenings by day. i = 0 and 1 give tomorrow (offset
                // 1), i = 2 and 3 give offset 2, and at most i = 18 gives offset 10. No screening
                // falls on the seeding day itself.
                DateTime day = DateTime.Today.AddDays(i/2+1);
                // Even i gives 0 * 4 + 16 = 16:00 and odd i gives 1 * 4 + 16 = 20:00. Combined
                // with cinemas[i % 2], the first hall always shows at 16:00 and the second at
                // 20:00. The two screenings of a day are therefore in different halls and never
                // overlap in one hall.
                DateTime date = day.AddHours(i%2*4+16);
                // Each screening lasts exactly two hours, ending at 18:00 or 22:00. Reservations
                // starts as an empty list because the loop below appends to it; a null collection
                // here would throw on Add.
                Performance p = new Performance
                {
                    BeginDate = date,
                    EndDate = date.AddHours(2),
                    Cinema = cinemas[i % 2],
                    Movie = movies[i % 3],
                    Reservations = new List<Reservation>()
                };
                // The screening is registered before its bookings exist. Bookings are never added
                // to a set themselves; they are linked to this screening only by being placed in
                // p.Reservations, and no back-reference to the screening is set on them.
                context.Performances.Add(p);

                // Gives 8 to 15 bookings per screening. The upper bound also limits the highest
                // row used, since the row is j + 1.
                int numReservations = r.Next(8) + 8;
                // j also serves as the booking's row index, so this loop gives each booking its
                // own row. That is why the number of bookings must stay below the smallest hall's
                // row count.
                for (int j = 0; j < numReservations; j++)
                {
                    // A new booking with an empty seat list. Its fields are filled from the shared
                    // Random, so the names and addresses in one run come from one sequence.
                    Reservation reservation = new Reservation();
                    // Produces a "GIVEN SURNAME" pair. The same customer name can occur on several
                    // bookings, because nothing checks for duplicates.
                    reservation.CustomerName = GenerateRandomName(r);
                    reservation.Address = GenerateRandomAddress(r);
                    // r.Next(24 * 60) gives 0 to 1439 minutes, so the creation time falls
                    // somewhere between 00:00 and 23:59 on the seeding day. Screenings start
                    // tomorrow at the earliest, so every booking is created before its screening.
                    reservation.CreatedDate = DateTime.Today.AddMinutes(r.Next(24 * 60));
                    // The seat list must exist before the seat loop adds to it. Like the bookings,
                    // seats are reached only through this collection.
                    reservation.Seats = new List<Seat>();
                    // The booking is attached to its screening before its seats are created. The
                    // order does not matter, because these are plain in-memory lists until the
                    // framework saves them.
                    p.Reservations.Add(reservation);

                    // r.Next(4) returns 0 to 3, so each booking holds 1 to 4 seats. The group size
                    // is subtracted before choosing startAt, so that even the largest group stays
                    // inside the row.
                    int size = r.Next(4) + 1;
                    // r.Next(n) excludes n, so startAt runs from 0 to SeatsInRow - size - 1.
                    // Seats are numbered from 1: 15 seats and size 4 give startAt 0..10, so the
                    // seats run from 1..4 up to 11..14.
                    int startAt = r.Next(p.Cinema.SeatsInRow - size);
                    // Seats in one booking are consecutive. With startAt 5 and size 3, k = 0, 1, 2
                    // gives seats 6, 7 and 8, all in row j + 1.
                    for (int k = 0; k < size; k++)
                    {
                        // Each seat sets its back-reference and is also added to the booking's
                        // list, so both navigation sides agree before saving. Row j + 1 holds only
                        // this booking, so seats from different bookings in one screening never
                        // collide.
                        reservation.Seats.Add(new Seat { Reservation = reservation, Number = k + startAt + 1, Row = j + 1 });
                    }
                }
            }
        }

        /// <summary>
        /// Picks a given name and a surname independently, each uniformly at random. It uses the
        /// caller's Random, so that all of one run's choices come from the same sequence.
        /// </summary>
        private string GenerateRandomName(Random r)
        {
            // r.Next(Length) ranges from 0 to Length - 1, which is always a valid index. A single
            // space joins the two parts, for example "JAN NOVÁK".
            return firstNames[r.Next(firstNames.Length)] + " " + lastNames[r.Next(lastNames.Length)];
        }

        /// <summary>
        /// Builds a street address in Prague from a random street and a random house number. It
        /// uses the caller's Random, like GenerateRandomName.
        /// </summary>
        private string GenerateRandomAddress(Random r)
        {
            // r.Next(150) + 1 gives house numbers 1 to 150. For example, the street "Husova" and a
            // draw of 41 give "Husova 42, Praha". The city is fixed, so every seeded address is in
            // Prague.
            return streets[r.Next(streets.Length)] + " " + (r.Next(150)+1) + ", Praha";
        }
    }
}
