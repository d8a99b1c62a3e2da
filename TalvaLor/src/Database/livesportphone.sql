-- Schema and seed rows of livesportphone.db, the app's local database.
-- SQLiteDB (Database/SQLiteDB.cs) runs this file, embedded in the assembly, when the file is missing.
-- All access is raw SQL in Helpers/DatabaseManager.cs; the column order of TeamsFavorite and
-- FavoriteCountryCupNames matters because their INSERTs are positional.

CREATE TABLE AppSettings (
    Id INTEGER PRIMARY KEY NOT NULL,
    FBKey TEXT,
    FirstTime INTEGER,
    Emailaddress TEXT,
    Password TEXT,
    Language TEXT,
    TimeZone TEXT,
    SilentMode INTEGER,
    Notifications INTEGER,
    News INTEGER,
    Odds INTEGER,
    LastOpenedSport TEXT,
    sunucuid INTEGER,
    appstartcount INTEGER,
    rated INTEGER
);
-- First run: FirstTime = 1 starts the wizard; English, UTC, notifications off, not registered.
INSERT INTO AppSettings VALUES (1,'',1,'','','EN','0',0,0,1,0,'Football',0,0,0);

CREATE TABLE NotificationSettings (
    id INTEGER PRIMARY KEY NOT NULL,
    footballStartTime INTEGER,
    footballFinishTime INTEGER,
    footballHalfTime INTEGER,
    footballGoal INTEGER,
    footballRedCard INTEGER,
    footballLineup INTEGER,
    footballNews INTEGER,
    basketballStartTime INTEGER
);
INSERT INTO NotificationSettings VALUES (1,1,1,0,1,1,0,0,0);

CREATE TABLE CountryForTV (
    Id INTEGER PRIMARY KEY NOT NULL,
    Country TEXT,
    Active INTEGER,
    Favorited INTEGER
);
-- Country names are the keys of a game's "tv" object in the listings.
INSERT INTO CountryForTV VALUES (1,'Denmark',1,0);
INSERT INTO CountryForTV VALUES (2,'England',1,0);
INSERT INTO CountryForTV VALUES (3,'Germany',1,0);
INSERT INTO CountryForTV VALUES (4,'Spain',1,0);
INSERT INTO CountryForTV VALUES (5,'France',1,0);
INSERT INTO CountryForTV VALUES (6,'Italy',1,0);
INSERT INTO CountryForTV VALUES (7,'Turkey',1,0);
INSERT INTO CountryForTV VALUES (8,'Russia',1,0);
INSERT INTO CountryForTV VALUES (9,'USA',1,0);
INSERT INTO CountryForTV VALUES (10,'Netherlands',1,0);
INSERT INTO CountryForTV VALUES (11,'Portugal',1,0);
INSERT INTO CountryForTV VALUES (12,'Sweden',1,0);
INSERT INTO CountryForTV VALUES (13,'Norway',1,0);

CREATE TABLE FavoriteCountryCupNames (
    Id INTEGER PRIMARY KEY NOT NULL,
    Sporttype TEXT,
    Country TEXT,
    Cupname TEXT,
    Leagueid INTEGER
);

CREATE TABLE TeamsFavorite (
    teamid INTEGER,
    teamname TEXT,
    country TEXT,
    sporttype TEXT,
    league TEXT,
    active INTEGER,
    imagelogo TEXT
);

CREATE TABLE TeamNames (
    id INTEGER PRIMARY KEY NOT NULL,
    teamnamestandard TEXT,
    country TEXT,
    league TEXT,
    sporttype TEXT,
    imagelogo TEXT
);
-- England, Premier League
INSERT INTO TeamNames VALUES (656,'Manchester United','England','Premier League','Football','656.png');
INSERT INTO TeamNames VALUES (657,'Chelsea','England','Premier League','Football','657.png');
INSERT INTO TeamNames VALUES (658,'Liverpool','England','Premier League','Football','658.png');
INSERT INTO TeamNames VALUES (659,'Manchester City','England','Premier League','Football','659.png');
INSERT INTO TeamNames VALUES (660,'Tottenham Hotspur','England','Premier League','Football','660.png');
INSERT INTO TeamNames VALUES (661,'Everton','England','Premier League','Football','661.png');
INSERT INTO TeamNames VALUES (662,'Newcastle United','England','Premier League','Football','662.png');
INSERT INTO TeamNames VALUES (663,'Leicester City','England','Premier League','Football','663.png');
INSERT INTO TeamNames VALUES (664,'West Ham United','England','Premier League','Football','664.png');
INSERT INTO TeamNames VALUES (665,'Aston Villa','England','Premier League','Football','665.png');
INSERT INTO TeamNames VALUES (666,'Arsenal','England','Premier League','Football','666.png');
INSERT INTO TeamNames VALUES (667,'Wolverhampton Wanderers','England','Premier League','Football','667.png');
INSERT INTO TeamNames VALUES (668,'Crystal Palace','England','Premier League','Football','668.png');
INSERT INTO TeamNames VALUES (669,'Southampton','England','Premier League','Football','669.png');
INSERT INTO TeamNames VALUES (670,'Brighton & Hove Albion','England','Premier League','Football','670.png');
-- Spain, Primera Division
INSERT INTO TeamNames VALUES (1586,'Real Madrid','Spain','Primera Division','Football','1586.png');
INSERT INTO TeamNames VALUES (1587,'Atlético Madrid','Spain','Primera Division','Football','1587.png');
INSERT INTO TeamNames VALUES (1588,'Sevilla','Spain','Primera Division','Football','1588.png');
INSERT INTO TeamNames VALUES (1589,'Valencia','Spain','Primera Division','Football','1589.png');
INSERT INTO TeamNames VALUES (1590,'Villarreal','Spain','Primera Division','Football','1590.png');
INSERT INTO TeamNames VALUES (1591,'Real Sociedad','Spain','Primera Division','Football','1591.png');
INSERT INTO TeamNames VALUES (1592,'Barcelona','Spain','Primera Division','Football','1592.png');
INSERT INTO TeamNames VALUES (1593,'Athletic Bilbao','Spain','Primera Division','Football','1593.png');
INSERT INTO TeamNames VALUES (1594,'Real Betis','Spain','Primera Division','Football','1594.png');
INSERT INTO TeamNames VALUES (1595,'Celta Vigo','Spain','Primera Division','Football','1595.png');
INSERT INTO TeamNames VALUES (1596,'Espanyol','Spain','Primera Division','Football','1596.png');
INSERT INTO TeamNames VALUES (1597,'Getafe','Spain','Primera Division','Football','1597.png');
INSERT INTO TeamNames VALUES (1598,'Osasuna','Spain','Primera Division','Football','1598.png');
INSERT INTO TeamNames VALUES (1600,'Levante','Spain','Primera Division','Football','1600.png');
INSERT INTO TeamNames VALUES (1601,'Granada','Spain','Primera Division','Football','1601.png');
INSERT INTO TeamNames VALUES (1603,'Alavés','Spain','Primera Division','Football','1603.png');
INSERT INTO TeamNames VALUES (1605,'Real Valladolid','Spain','Primera Division','Football','1605.png');
INSERT INTO TeamNames VALUES (1609,'Eibar','Spain','Primera Division','Football','1609.png');
INSERT INTO TeamNames VALUES (1617,'Mallorca','Spain','Primera Division','Football','1617.png');
INSERT INTO TeamNames VALUES (1618,'Leganés','Spain','Primera Division','Football','1618.png');
-- Germany, Bundesliga
INSERT INTO TeamNames VALUES (830,'Borussia Dortmund','Germany','Bundesliga','Football','830.png');
INSERT INTO TeamNames VALUES (831,'Schalke 04','Germany','Bundesliga','Football','831.png');
INSERT INTO TeamNames VALUES (833,'Bayer Leverkusen','Germany','Bundesliga','Football','833.png');
INSERT INTO TeamNames VALUES (834,'Borussia Mönchengladbach','Germany','Bundesliga','Football','834.png');
INSERT INTO TeamNames VALUES (835,'Bayern München','Germany','Bundesliga','Football','835.png');
INSERT INTO TeamNames VALUES (837,'VfL Wolfsburg','Germany','Bundesliga','Football','837.png');
INSERT INTO TeamNames VALUES (838,'Eintracht Frankfurt','Germany','Bundesliga','Football','838.png');
INSERT INTO TeamNames VALUES (839,'Hertha BSC','Germany','Bundesliga','Football','839.png');
INSERT INTO TeamNames VALUES (840,'Werder Bremen','Germany','Bundesliga','Football','840.png');
INSERT INTO TeamNames VALUES (841,'VfB Stuttgart','Germany','Bundesliga','Football','841.png');
INSERT INTO TeamNames VALUES (842,'TSG Hoffenheim','Germany','Bundesliga','Football','842.png');
INSERT INTO TeamNames VALUES (844,'SC Freiburg','Germany','Bundesliga','Football','844.png');
INSERT INTO TeamNames VALUES (845,'1. FC Köln','Germany','Bundesliga','Football','845.png');
INSERT INTO TeamNames VALUES (846,'RB Leipzig','Germany','Bundesliga','Football','846.png');
-- France, Ligue 1
INSERT INTO TeamNames VALUES (770,'Paris Saint-Germain','France','Ligue 1','Football','770.png');
INSERT INTO TeamNames VALUES (771,'Olympique de Marseille','France','Ligue 1','Football','771.png');
INSERT INTO TeamNames VALUES (772,'Olympique Lyonnais','France','Ligue 1','Football','772.png');
INSERT INTO TeamNames VALUES (773,'AS Monaco','France','Ligue 1','Football','773.png');
INSERT INTO TeamNames VALUES (774,'Lille OSC','France','Ligue 1','Football','774.png');
INSERT INTO TeamNames VALUES (775,'OGC Nice','France','Ligue 1','Football','775.png');
INSERT INTO TeamNames VALUES (776,'Stade Rennais','France','Ligue 1','Football','776.png');
INSERT INTO TeamNames VALUES (777,'Girondins de Bordeaux','France','Ligue 1','Football','777.png');
INSERT INTO TeamNames VALUES (778,'FC Nantes','France','Ligue 1','Football','778.png');
INSERT INTO TeamNames VALUES (779,'Montpellier HSC','France','Ligue 1','Football','779.png');
INSERT INTO TeamNames VALUES (780,'RC Strasbourg','France','Ligue 1','Football','780.png');
INSERT INTO TeamNames VALUES (781,'Stade de Reims','France','Ligue 1','Football','781.png');
INSERT INTO TeamNames VALUES (782,'AS Saint-Étienne','France','Ligue 1','Football','782.png');
INSERT INTO TeamNames VALUES (783,'Angers SCO','France','Ligue 1','Football','783.png');
INSERT INTO TeamNames VALUES (785,'Toulouse FC','France','Ligue 1','Football','785.png');
INSERT INTO TeamNames VALUES (786,'FC Metz','France','Ligue 1','Football','786.png');
INSERT INTO TeamNames VALUES (787,'Stade Brestois','France','Ligue 1','Football','787.png');
INSERT INTO TeamNames VALUES (788,'RC Lens','France','Ligue 1','Football','788.png');
INSERT INTO TeamNames VALUES (792,'Nîmes Olympique','France','Ligue 1','Football','792.png');
INSERT INTO TeamNames VALUES (798,'Dijon FCO','France','Ligue 1','Football','798.png');
-- Italy, Serie A
INSERT INTO TeamNames VALUES (992,'Juventus','Italy','Serie A','Football','992.png');
INSERT INTO TeamNames VALUES (993,'AC Milan','Italy','Serie A','Football','993.png');
INSERT INTO TeamNames VALUES (994,'Inter','Italy','Serie A','Football','994.png');
INSERT INTO TeamNames VALUES (995,'AS Roma','Italy','Serie A','Football','995.png');
INSERT INTO TeamNames VALUES (996,'Napoli','Italy','Serie A','Football','996.png');
INSERT INTO TeamNames VALUES (997,'Lazio','Italy','Serie A','Football','997.png');
INSERT INTO TeamNames VALUES (998,'Fiorentina','Italy','Serie A','Football','998.png');
INSERT INTO TeamNames VALUES (999,'Atalanta','Italy','Serie A','Football','999.png');
INSERT INTO TeamNames VALUES (1000,'Torino','Italy','Serie A','Football','1000.png');
INSERT INTO TeamNames VALUES (1001,'Sampdoria','Italy','Serie A','Football','1001.png');
INSERT INTO TeamNames VALUES (1002,'Genoa','Italy','Serie A','Football','1002.png');
INSERT INTO TeamNames VALUES (1003,'Bologna','Italy','Serie A','Football','1003.png');
INSERT INTO TeamNames VALUES (1004,'Udinese','Italy','Serie A','Football','1004.png');
INSERT INTO TeamNames VALUES (1005,'Sassuolo','Italy','Serie A','Football','1005.png');
INSERT INTO TeamNames VALUES (1006,'Cagliari','Italy','Serie A','Football','1006.png');
INSERT INTO TeamNames VALUES (1007,'Hellas Verona','Italy','Serie A','Football','1007.png');
INSERT INTO TeamNames VALUES (1008,'Parma','Italy','Serie A','Football','1008.png');
INSERT INTO TeamNames VALUES (1017,'Lecce','Italy','Serie A','Football','1017.png');
-- USA, MLS
INSERT INTO TeamNames VALUES (1752,'LA Galaxy','USA','MLS','Football','1752.png');
INSERT INTO TeamNames VALUES (1753,'Los Angeles FC','USA','MLS','Football','1753.png');
INSERT INTO TeamNames VALUES (1754,'Seattle Sounders','USA','MLS','Football','1754.png');
INSERT INTO TeamNames VALUES (1755,'Atlanta United','USA','MLS','Football','1755.png');
INSERT INTO TeamNames VALUES (1756,'New York City FC','USA','MLS','Football','1756.png');
INSERT INTO TeamNames VALUES (1758,'New York Red Bulls','USA','MLS','Football','1758.png');
INSERT INTO TeamNames VALUES (1759,'Portland Timbers','USA','MLS','Football','1759.png');
INSERT INTO TeamNames VALUES (1760,'Inter Miami','USA','MLS','Football','1760.png');
INSERT INTO TeamNames VALUES (1761,'Chicago Fire','USA','MLS','Football','1761.png');
INSERT INTO TeamNames VALUES (1762,'DC United','USA','MLS','Football','1762.png');
-- Turkey, Super Lig
INSERT INTO TeamNames VALUES (2001,'Galatasaray','Turkey','Super Lig','Football','2001.png');
INSERT INTO TeamNames VALUES (2002,'Fenerbahçe','Turkey','Super Lig','Football','2002.png');
INSERT INTO TeamNames VALUES (2003,'Beşiktaş','Turkey','Super Lig','Football','2003.png');
INSERT INTO TeamNames VALUES (2004,'Trabzonspor','Turkey','Super Lig','Football','2004.png');
INSERT INTO TeamNames VALUES (2005,'Başakşehir','Turkey','Super Lig','Football','2005.png');
INSERT INTO TeamNames VALUES (2006,'Sivasspor','Turkey','Super Lig','Football','2006.png');
-- Denmark, Superliga
INSERT INTO TeamNames VALUES (2101,'FC København','Denmark','Superliga','Football','2101.png');
INSERT INTO TeamNames VALUES (2102,'Brøndby IF','Denmark','Superliga','Football','2102.png');
INSERT INTO TeamNames VALUES (2103,'FC Midtjylland','Denmark','Superliga','Football','2103.png');
INSERT INTO TeamNames VALUES (2104,'AaB','Denmark','Superliga','Football','2104.png');
INSERT INTO TeamNames VALUES (2105,'OB','Denmark','Superliga','Football','2105.png');
INSERT INTO TeamNames VALUES (2106,'Randers FC','Denmark','Superliga','Football','2106.png');
-- Russia, Premier League
INSERT INTO TeamNames VALUES (2201,'Zenit','Russia','Premier League','Football','2201.png');
INSERT INTO TeamNames VALUES (2202,'Spartak Moskva','Russia','Premier League','Football','2202.png');
INSERT INTO TeamNames VALUES (2203,'CSKA Moskva','Russia','Premier League','Football','2203.png');
INSERT INTO TeamNames VALUES (2204,'Lokomotiv Moskva','Russia','Premier League','Football','2204.png');
-- Netherlands, Eredivisie
INSERT INTO TeamNames VALUES (2301,'Ajax','Netherlands','Eredivisie','Football','2301.png');
INSERT INTO TeamNames VALUES (2302,'PSV','Netherlands','Eredivisie','Football','2302.png');
INSERT INTO TeamNames VALUES (2303,'Feyenoord','Netherlands','Eredivisie','Football','2303.png');
-- Portugal, Primeira Liga
INSERT INTO TeamNames VALUES (2401,'Benfica','Portugal','Primeira Liga','Football','2401.png');
INSERT INTO TeamNames VALUES (2402,'Porto','Portugal','Primeira Liga','Football','2402.png');
INSERT INTO TeamNames VALUES (2403,'Sporting CP','Portugal','Primeira Liga','Football','2403.png');
