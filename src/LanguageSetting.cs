/// <summary>
/// Keeps the game's display strings in static fields and fills them all at once for one of two
/// languages: Vietnamese for the code "VN" and English for anything else. Readers such as
/// Animalinfo fetch a field each time they build text. A switch therefore shows on the next
/// rebuild, while text already on screen keeps the old language. Until ChangeLang has run, every
/// field is null. Several groups hold one string per habitat in a fixed order, and Animalinfo
/// indexes the petName group by position, so that order carries meaning.
/// </summary>
public static class LanguageSetting {
	/// <summary>
	/// The intro story, one sentence per field, read in the order of the numbers: the farm, the
	/// monsters, the merging machine, the new habitats and the naming prompt.
	/// </summary>
	public static string intro1;
	public static string intro2;
	public static string intro3;
	public static string intro4;
	public static string intro5;
	public static string intro6;
	public static string intro7;

	/// <summary>
	/// Tutorial messages. Their texts walk through feeding, coin pickup, buying a pig, growing with
	/// a gem, chasing a monster, buying an elephant and a monster, goals and the first merge.
	/// </summary>
	public static string tutorial1;
	public static string tutorial2;
	public static string tutorial3;
	public static string tutorial4;
	public static string tutorial5;
	public static string tutorial6;
	public static string tutorial7;
	public static string tutorial8;
	public static string tutorial9;
	public static string tutorial10;
	public static string tutorial11;
	public static string tutorial12;
	public static string tutorial13;
	public static string tutorial14;
	public static string tutorial15;
	public static string tutorial16;

	/// <summary>
	/// Display names of the pet kinds. Animalinfo maps kind keys to them, and the field names are
	/// no guide to the key: "lion" shows nameMonster, "lion2" shows nameMonster2, "elephant2" shows
	/// nameLion and "elephant3" shows nameDragon.
	/// </summary>
	public static string namePig;
	public static string nameCow;
	public static string nameMonster;
	public static string nameElephant;
	public static string nameDog;
	public static string nameGiraffe;
	public static string nameCat;
	public static string nameMonster2;
	public static string nameLion;
	public static string nameDragon;
	/// <summary>
	/// One-line role descriptions, nine in all; the raiding text is held in monster2Info2.
	/// </summary>
	public static string pigInfo2;
	public static string cowInfo2;
	public static string monster2Info2;
	public static string elephantInfo2;
	public static string dogInfo2;
	public static string giraffeInfo2;
	public static string catInfo2;
	public static string lionInfo2;
	public static string dragonInfo2;

	/// <summary>
	/// Store labels. The pack names gems200 to gems7000 carry their amounts inside the text, with
	/// each language's thousands separator typed in (a dot in Vietnamese, a comma in English), so
	/// they never follow the device culture.
	/// </summary>
	public static string pets;
	public static string coins;
	public static string gems;
	public static string coins2;
	public static string gems2;
	public static string freeGem;
	public static string free;
	public static string removeAds;
	public static string gems200;
	public static string gems500;
	public static string gems1200;
	public static string gems3000;
	public static string gems7000;
	/// <summary>
	/// Seven gem captions: gem1 describes the free video and gem2 the ad removal, leaving gem3 to
	/// gem7 as five captions of rising size, as many as the gems packs.
	/// </summary>
	public static string gem1;
	public static string gem2;
	public static string gem3;
	public static string gem4;
	public static string gem5;
	public static string gem6;
	public static string gem7;
	/// <summary>
	/// coin1 describes a price reset rather than a pack; coin2 to coin8 are seven captions of
	/// rising size, as many as the coins20000 to coins10000000 labels.
	/// </summary>
	public static string coin1;
	public static string coin2;
	public static string coin3;
	public static string coin4;
	public static string coin5;
	public static string coin6;
	public static string coin7;
	public static string coin8;
	public static string coins20000;
	public static string coins100000;
	public static string coins250000;
	public static string coins1000000;
	public static string coins2500000;
	public static string coins5000000;
	public static string coins10000000;

	public static string goal;
	public static string reWard;
	public static string unlock;
	public static string skip;
	/// <summary>
	/// goalText uses four indexed placeholders, {0} to {3}, in a different order per language, with
	/// English writing {1} before {0}. The indexes keep each argument's meaning whatever the word
	/// order. string.Format throws FormatException if a translation names an index past the
	/// arguments passed, so a new language must use no index beyond those the caller supplies.
	/// </summary>
	public static string goalText;

	/// <summary>
	/// Seven habitat titles, from Sea to Comet. Unlike the petName group there is no Land entry, so
	/// the two groups are not index-aligned.
	/// </summary>
	public static string seaHabitat;
	public static string skyHabitat;
	public static string marsHabitat;
	public static string galaxyHabitat;
	public static string fireHabitat;
	public static string iceHabitat;
	public static string cometHabitat;

	/// <summary>
	/// Animalinfo copies these seven into an array in exactly this order and picks one by (level -
	/// 1) / 3 mod 7. Levels 1 to 3 show Land and levels 19 to 21 show Ice, so moving a field here
	/// changes the habitat shown for every level.
	/// </summary>
	public static string petNameLand;
	public static string petNameSea;
	public static string petNameSky;
	public static string petNameMars;
	public static string petNameGalaxy;
	public static string petNameFire;
	public static string petNameIce;

	/// <summary>
	/// Attack warnings, one per habitat in the same Land-to-Ice order as the petName group.
	/// </summary>
	public static string landWarning;
	public static string seaWarning;
	public static string skyWarning;
	public static string marsWarning;
	public static string galaxyWarning;
	public static string fireWarning;
	public static string iceWarning;

	/// <summary>
	/// Losses to a monster, one per habitat in the same order.
	/// </summary>
	public static string petLandDie;
	public static string petSeaDie;
	public static string petSkyDie;
	public static string petMarsDie;
	public static string petGalaxyDie;
	public static string petFireDie;
	public static string petIceDie;

	/// <summary>
	/// Losses to starvation, in the same habitat order; the 2 suffix separates them from the
	/// monster group above.
	/// </summary>
	public static string petLandDie2;
	public static string petSeaDie2;
	public static string petSkyDie2;
	public static string petMarsDie2;
	public static string petGalaxyDie2;
	public static string petFireDie2;
	public static string petIceDie2;

	/// <summary>
	/// The limit of 30 and the unlock hint live only in the text; a different pet limit elsewhere
	/// would need both translations edited by hand.
	/// </summary>
	public static string fullpet;
	public static string notUnlock;

	/// <summary>
	/// newHabitat0Info to newHabitat5Info run from Sea to Ice, and index n names level 3 × (n + 1):
	/// index 0 gives 3 and index 5 gives 18. This is the same three-level step Animalinfo uses,
	/// where level 4, one past 3, is the first Sea level.
	/// </summary>
	public static string unlockNewhabitat;
	public static string newHabitat0Info;
	public static string newHabitat1Info;
	public static string newHabitat2Info;
	public static string newHabitat3Info;
	public static string newHabitat4Info;
	public static string newHabitat5Info;
	/// <summary>
	/// Reward dialog texts, including the offer to double a reward by watching a video.
	/// </summary>
	public static string clamReward;
	public static string reward2;
	public static string wanna;
	public static string seeThisVideo;

	/// <summary>
	/// Attack button labels and three status lines: no monsters in the habitat, the target player
	/// online, and ready to raid.
	/// </summary>
	public static string attack;
	public static string retreat;
	public static string statusAttack1;
	public static string statusAttack2;
	public static string statusAttack3;

	/// <summary>
	/// Raid result texts and the heading for monsters lost.
	/// </summary>
	public static string youWon;
	public static string youLost;
	public static string return2;
	public static string monsterLost;

	/// <summary>
	/// Texts for the new hybrid pet announcement and its share button.
	/// </summary>
	public static string awesome;
	public static string newhybrid;
	public static string share;

	/// <summary>
	/// Rating prompt: one question, an answer for each reply, and the yes, no and ok button labels.
	/// </summary>
	public static string likeGame;
	public static string rating;
	public static string improve;
	public static string yes;
	public static string no;
	public static string ok;

	/// <summary>
	/// The update notice, plus the Reset label with blockMessage, which asks before wiping pets,
	/// coins and progress.
	/// </summary>
	public static string UpdateAvaiable;
	public static string reset;
	public static string blockMessage;

	/// <summary>
	/// Social and leaderboard texts: tab captions, empty-list messages, friend invites, name
	/// change, report and contact.
	/// </summary>
	public static string howto;
	public static string activity;
	public static string noActiveEntry;
	public static string gloBalLBbtntxt;
	public static string friendLBtabbtntxt;
	public static string nearByLBtabbtntxt;
	public static string eventLBtabbtntxt;
	public static string eventNoEntrytxt;
	public static string enemy;
	public static string you;
	public static string invite;
	public static string inViteFriends;
	public static string getFreGemCoin;
	public static string selectNone;
	public static string changeName;
	public static string noFriend;
	public static string noFriendPlay;
	public static string Report_btn;
	public static string contactString;

	/// <summary>
	/// Chooses the branch with ==, which compares strings ordinally and case-sensitively. Only "VN"
	/// gives Vietnamese, while "vn", " VN" or null all give English without throwing.
	/// </summary>
	public static void ChangeLang (string lang) {
		// Each branch writes its own fields. A field left out of one branch would keep the
		// previous language's text after a switch, so every new field needs a line in both.
		if (lang == "VN") {
			intro1 = "Ngày xửa ngày xưa, có một trang trại nhỏ đầy những thú cưng vui vẻ.";
			intro2 = "Rồi một đêm, lũ quái vật kéo đến.";
			intro3 = "Chúng lẻn vào và bắt thú cưng đi từng con một.";
			intro4 = "Bác nông dân già chế tạo một cỗ máy ghép hai thú cưng thành một thú cưng mới mạnh hơn.";
			intro5 = "Giờ đây thú cưng đã có thể chống trả!";
			intro6 = "Những thú cưng mới cần nơi ở mới: biển cả, bầu trời, sao Hỏa, thiên hà, vùng đất lửa và vùng đất băng.";
			intro7 = "Giờ trang trại là của bạn. Hãy cho biết tên của bạn và bắt đầu thôi!";

			// Each tutorial entry here must match the English step of the same number, since both
			// are read through one field.
			tutorial1 = "Xin chào, chào mừng bạn đến với trang trại! Mình sẽ chỉ bạn cách chơi.";
			tutorial2 = "Thú cưng sẽ kiếm xu cho bạn và lớn dần theo thời gian.";
			tutorial3 = "Chú heo này đang đói. Chạm vào nó để cho ăn nhé!";
			tutorial4 = "Giỏi lắm! Thú cưng được cho ăn sẽ làm rơi xu. Chạm vào đồng xu để nhặt.";
			tutorial5 = "Hãy mua thêm thú cưng. Chạm vào nút Cửa hàng, rồi chạm vào Heo.";
			tutorial6 = "Thú cưng cần thời gian để lớn, nhưng ngọc giúp chúng lớn ngay. Chạm vào chú heo, rồi chạm nút Lớn lên.";
			tutorial7 = "Ôi không! Một con quái vật đến ăn thịt thú cưng của bạn!";
			tutorial8 = "Chạm liên tục vào quái vật cho đến khi nó bỏ chạy!";
			tutorial9 = "Phù, nó đi rồi! Nhưng quái vật sẽ còn quay lại.";
			tutorial10 = "Voi bảo vệ trang trại khỏi quái vật. Chạm vào nút Cửa hàng, rồi chạm vào Voi.";
			tutorial11 = "Bạn cũng có thể đột kích trang trại khác! Chạm vào nút Cửa hàng và mua Quái vật, rồi ghé thăm trang trại của bạn bè và tấn công.";
			tutorial12 = "Hoàn thành mục tiêu để mở khóa khu mới và nhận thưởng. Chạm vào nút Mục tiêu để xem.";
			tutorial13 = "Bạn có hai thú cưng cùng loại đã lớn hết cỡ! Chạm vào một con, rồi chạm vào tàu vũ trụ để ghép chúng thành thú cưng mới.";
			tutorial14 = "Thú cưng mới của bạn sống ở khu Biển. Mỗi khu mới là nhà của những thú cưng mạnh hơn.";
			tutorial15 = "Chạm vào đây để đến khu Biển bất cứ lúc nào.";
			tutorial16 = "Tuyệt lắm! Hãy tiếp tục ghép thú cưng để mở khóa mọi khu. Chúc bạn vui vẻ!";

			namePig = "Heo";
			nameCow = "Bò";
			nameMonster = "Quái vật";
			nameElephant = "Voi";
			nameDog = "Chó";
			nameGiraffe = "Hươu cao cổ";
			nameCat = "Mèo";
			nameMonster2 = "Quái vật khổng lồ";
			nameLion = "Sư tử";
			nameDragon = "Rồng";
			pigInfo2 = "Kiếm xu cho bạn.";
			cowInfo2 = "Kiếm nhiều xu hơn heo.";
			monster2Info2 = "Đột kích trang trại khác và mang thú cưng về.";
			elephantInfo2 = "Bảo vệ trang trại khỏi quái vật.";
			dogInfo2 = "Nhặt xu giúp bạn.";
			giraffeInfo2 = "Cho thú cưng đang đói ăn.";
			catInfo2 = "Thỉnh thoảng làm rơi ngọc.";
			lionInfo2 = "Vệ sĩ dũng cảm chống lại quái vật.";
			dragonInfo2 = "Vệ sĩ mạnh nhất. Mua bằng ngọc.";

			pets = "Thú cưng";
			coins = "Xu";
			gems = "Ngọc";
			coins2 = "xu thưởng";
			gems2 = "ngọc thưởng";
			freeGem = "Ngọc miễn phí";
			free = "Miễn phí";
			removeAds = "Xóa quảng cáo";
			gems200 = "200 Ngọc";
			gems500 = "500 Ngọc";
			// Amounts use the Vietnamese dot for thousands, typed into the text.
			gems1200 = "1.200 Ngọc";
			gems3000 = "3.000 Ngọc";
			gems7000 = "7.000 Ngọc";
			gem1 = "Xem video để nhận ngọc miễn phí";
			gem2 = "Chơi không quảng cáo";
			gem3 = "Một nắm ngọc";
			gem4 = "Một túi nhỏ ngọc";
			gem5 = "Một túi ngọc";
			gem6 = "Một rương ngọc";
			gem7 = "Một kho báu ngọc";
			coin1 = "Đưa giá mọi thú cưng về giá ban đầu";
			coin2 = "Một túi nhỏ xu";
			coin3 = "Một túi xu";
			coin4 = "Một bao xu";
			coin5 = "Một rương xu";
			coin6 = "Một xe xu";
			coin7 = "Một kho xu";
			coin8 = "Một núi xu";
			coins20000 = "20.000 Xu";
			coins100000 = "100.000 Xu";
			coins250000 = "250.000 Xu";
			coins1000000 = "1.000.000 Xu";
			coins2500000 = "2.500.000 Xu";
			coins5000000 = "5.000.000 Xu";
			coins10000000 = "10.000.000 Xu";

			goal = "Mục tiêu";
			reWard = "Phần thưởng";
			unlock = "Mở khóa";
			skip = "Bỏ qua";
			// Vietnamese order puts {0} before {1}; the indexes, not the order, tie each value to
			// its argument.
			goalText = "Nuôi {0} {1} lên cấp cao nhất ở khu {3} ({2}/{0})";

			seaHabitat = "Khu Biển";
			skyHabitat = "Khu Bầu Trời";
			marsHabitat = "Khu Sao Hỏa";
			galaxyHabitat = "Khu Thiên Hà";
			fireHabitat = "Khu Lửa";
			iceHabitat = "Khu Băng";
			cometHabitat = "Khu Sao Chổi";

			// Same order as the English petName lines, which Animalinfo's habitat array depends
			// on.
			petNameLand = "Đất Liền";
			petNameSea = "Biển";
			petNameSky = "Bầu Trời";
			petNameMars = "Sao Hỏa";
			petNameGalaxy = "Thiên Hà";
			petNameFire = "Lửa";
			petNameIce = "Băng";

			landWarning = "Quái vật đang tấn công khu Đất Liền!";
			seaWarning = "Quái vật đang tấn công khu Biển!";
			skyWarning = "Quái vật đang tấn công khu Bầu Trời!";
			marsWarning = "Quái vật đang tấn công khu Sao Hỏa!";
			galaxyWarning = "Quái vật đang tấn công khu Thiên Hà!";
			fireWarning = "Quái vật đang tấn công khu Lửa!";
			iceWarning = "Quái vật đang tấn công khu Băng!";

			petLandDie = "Quái vật đã ăn mất một thú cưng ở khu Đất Liền!";
			petSeaDie = "Quái vật đã ăn mất một thú cưng ở khu Biển!";
			petSkyDie = "Quái vật đã ăn mất một thú cưng ở khu Bầu Trời!";
			petMarsDie = "Quái vật đã ăn mất một thú cưng ở khu Sao Hỏa!";
			petGalaxyDie = "Quái vật đã ăn mất một thú cưng ở khu Thiên Hà!";
			petFireDie = "Quái vật đã ăn mất một thú cưng ở khu Lửa!";
			petIceDie = "Quái vật đã ăn mất một thú cưng ở khu Băng!";

			petLandDie2 = "Một thú cưng ở khu Đất Liền đã chết đói!";
			petSeaDie2 = "Một thú cưng ở khu Biển đã chết đói!";
			petSkyDie2 = "Một thú cưng ở khu Bầu Trời đã chết đói!";
			petMarsDie2 = "Một thú cưng ở khu Sao Hỏa đã chết đói!";
			petGalaxyDie2 = "Một thú cưng ở khu Thiên Hà đã chết đói!";
			petFireDie2 = "Một thú cưng ở khu Lửa đã chết đói!";
			petIceDie2 = "Một thú cưng ở khu Băng đã chết đói!";

			fullpet = "Khu này đã đầy! Mỗi khu chứa tối đa 30 thú cưng.";
			notUnlock = "Hãy hoàn thành mục tiêu để mở khóa khu tiếp theo trước!";

			unlockNewhabitat = "Đã mở khóa khu mới!";
			// Each level here, 3 to 18, must match the English line of the same index.
			newHabitat0Info = "Khu Biển đã mở! Ghép hai thú cưng cùng loại cấp 3 để đưa thú cưng mới đến đây.";
			newHabitat1Info = "Khu Bầu Trời đã mở! Ghép hai thú cưng cùng loại cấp 6 để đưa thú cưng mới đến đây.";
			newHabitat2Info = "Khu Sao Hỏa đã mở! Ghép hai thú cưng cùng loại cấp 9 để đưa thú cưng mới đến đây.";
			newHabitat3Info = "Khu Thiên Hà đã mở! Ghép hai thú cưng cùng loại cấp 12 để đưa thú cưng mới đến đây.";
			newHabitat4Info = "Khu Lửa đã mở! Ghép hai thú cưng cùng loại cấp 15 để đưa thú cưng mới đến đây.";
			newHabitat5Info = "Khu Băng đã mở! Ghép hai thú cưng cùng loại cấp 18 để đưa thú cưng mới đến đây.";
			clamReward = "Nhận thưởng";
			reward2 = "Phần thưởng của bạn";
			wanna = "Bạn muốn nhân đôi phần thưởng?";
			seeThisVideo = "Xem video";

			attack = "Tấn công";
			retreat = "Rút lui";
			statusAttack1 = "Bạn không có quái vật nào ở khu này để tấn công.";
			statusAttack2 = "Người chơi này đang trực tuyến. Hãy thử lại sau.";
			statusAttack3 = "Sẵn sàng! Hãy cho quái vật đi bắt thú cưng.";

			youWon = "Bạn đã thắng!";
			youLost = "Bạn đã thua!";
			return2 = "Về nhà";
			monsterLost = "Quái vật bị mất";

			awesome = "Tuyệt vời!";
			newhybrid = "Bạn có một thú cưng lai mới!";
			share = "Chia sẻ";

			likeGame = "Bạn có thích trò chơi này không?";
			rating = "Tuyệt! Hãy đánh giá 5 sao cho chúng tôi nhé.";
			improve = "Rất tiếc! Hãy để lại nhận xét để chúng tôi làm tốt hơn.";
			yes = "Có";
			no = "Không";
			ok = "Đồng ý";

			UpdateAvaiable = "Đã có phiên bản mới. Hãy cập nhật trò chơi.";
			reset = "Chơi lại";
			blockMessage = "Chơi lại từ đầu? Toàn bộ thú cưng, xu và tiến trình của bạn sẽ bị xóa.";

			howto = "Cách chơi";
			activity = "Hoạt động";
			noActiveEntry = "Chưa có hoạt động nào.";
			gloBalLBbtntxt = "Toàn cầu";
			friendLBtabbtntxt = "Bạn bè";
			nearByLBtabbtntxt = "Gần đây";
			eventLBtabbtntxt = "Sự kiện";
			eventNoEntrytxt = "Chưa có ai tham gia sự kiện.";
			enemy = "Đối thủ";
			you = "Bạn";
			invite = "Mời";
			inViteFriends = "Mời bạn bè";
			getFreGemCoin = "Mời bạn bè để nhận ngọc và xu miễn phí";
			selectNone = "Bỏ chọn tất cả";
			changeName = "Đổi tên";
			noFriend = "Chưa có bạn bè.";
			noFriendPlay = "Chưa có bạn bè nào chơi. Hãy mời họ nhé!";
			Report_btn = "Báo cáo";
			contactString = "Liên hệ";
		} else {
			// The English branch doubles as the fallback for every code other than "VN".
			intro1 = "Once upon a time, there was a little farm full of happy pets.";
			intro2 = "Then one night, monsters came.";
			intro3 = "They crept in and carried the pets away, one by one.";
			intro4 = "The old farmer built a machine that merges two pets into a new, stronger one.";
			intro5 = "Now the pets could fight back!";
			intro6 = "The new pets needed new homes: the sea, the sky, Mars, the galaxy, the land of fire and the land of ice.";
			intro7 = "Now the farm is yours. Tell us your name and let's begin!";

			tutorial1 = "Hello, and welcome to your farm! I'll show you how it works.";
			tutorial2 = "Your pets earn coins for you and grow up over time.";
			tutorial3 = "This pig is hungry. Tap it to feed it!";
			tutorial4 = "Well done! Fed pets drop coins. Tap the coin to collect it.";
			tutorial5 = "Let's get another pet. Tap the Store button, then tap the Pig.";
			tutorial6 = "Pets take time to grow, but gems make them grow at once. Tap your pig, then tap Grow.";
			tutorial7 = "Oh no! A monster has come to eat your pets!";
			tutorial8 = "Tap the monster again and again until it runs away!";
			tutorial9 = "Phew, it's gone! But monsters will come back.";
			tutorial10 = "Elephants guard your farm against monsters. Tap the Store button, then tap the Elephant.";
			tutorial11 = "You can raid other farms too! Tap the Store button and buy a Monster, then visit a friend's farm and attack.";
			tutorial12 = "Reach goals to unlock new habitats and win rewards. Tap the Goals button to see them.";
			tutorial13 = "You have two fully grown pets of the same kind! Tap one, then tap the spaceship to merge them into a new pet.";
			tutorial14 = "Your new pet lives in the Sea habitat. Each new habitat is home to stronger pets.";
			tutorial15 = "Tap here to visit the Sea habitat at any time.";
			tutorial16 = "Great job! Keep merging pets to unlock every habitat. Have fun!";

			// English names; the kind keys that map to them are listed in Animalinfo.
			namePig = "Pig";
			nameCow = "Cow";
			nameMonster = "Monster";
			nameElephant = "Elephant";
			nameDog = "Dog";
			nameGiraffe = "Giraffe";
			nameCat = "Cat";
			nameMonster2 = "Giant Monster";
			nameLion = "Lion";
			nameDragon = "Dragon";
			pigInfo2 = "Earns coins for you.";
			cowInfo2 = "Earns more coins than a pig.";
			monster2Info2 = "Raids other farms and brings their pets home.";
			elephantInfo2 = "Guards your farm against monsters.";
			dogInfo2 = "Picks up coins for you.";
			giraffeInfo2 = "Feeds your hungry pets.";
			catInfo2 = "Drops gems from time to time.";
			lionInfo2 = "A brave guard that fights off monsters.";
			dragonInfo2 = "The toughest guard. Paid with gems.";

			pets = "Pets";
			coins = "Coins";
			gems = "Gems";
			coins2 = "bonus coins";
			gems2 = "bonus gems";
			freeGem = "Free gems";
			free = "Free";
			removeAds = "Remove ads";
			gems200 = "200 Gems";
			gems500 = "500 Gems";
			// Amounts use the English comma for thousands, typed into the text.
			gems1200 = "1,200 Gems";
			gems3000 = "3,000 Gems";
			gems7000 = "7,000 Gems";
			gem1 = "Watch a video to get free gems";
			gem2 = "Play without ads";
			gem3 = "A handful of gems";
			gem4 = "A pouch of gems";
			gem5 = "A bag of gems";
			gem6 = "A chest of gems";
			gem7 = "A treasure of gems";
			coin1 = "Reset all pet prices to their starting price";
			coin2 = "A pouch of coins";
			coin3 = "A bag of coins";
			coin4 = "A sack of coins";
			coin5 = "A chest of coins";
			coin6 = "A cart of coins";
			coin7 = "A vault of coins";
			coin8 = "A mountain of coins";
			coins20000 = "20,000 Coins";
			coins100000 = "100,000 Coins";
			coins250000 = "250,000 Coins";
			coins1000000 = "1,000,000 Coins";
			coins2500000 = "2,500,000 Coins";
			coins5000000 = "5,000,000 Coins";
			coins10000000 = "10,000,000 Coins";

			goal = "Goals";
			reWard = "Reward";
			unlock = "Unlock";
			skip = "Skip";
			// English puts {1} before x{0}; swapping the indexes would swap the values, not just
			// the wording.
			goalText = "Raise {1} x{0} to the top level in the {3} habitat ({2}/{0})";

			seaHabitat = "Sea Habitat";
			skyHabitat = "Sky Habitat";
			marsHabitat = "Mars Habitat";
			galaxyHabitat = "Galaxy Habitat";
			fireHabitat = "Fire Habitat";
			iceHabitat = "Ice Habitat";
			cometHabitat = "Comet Habitat";

			petNameLand = "Land";
			petNameSea = "Sea";
			petNameSky = "Sky";
			petNameMars = "Mars";
			petNameGalaxy = "Galaxy";
			petNameFire = "Fire";
			petNameIce = "Ice";

			// Land-to-Ice order again, matching petName and the Vietnamese warnings.
			landWarning = "Monsters are attacking the Land habitat!";
			seaWarning = "Monsters are attacking the Sea habitat!";
			skyWarning = "Monsters are attacking the Sky habitat!";
			marsWarning = "Monsters are attacking the Mars habitat!";
			galaxyWarning = "Monsters are attacking the Galaxy habitat!";
			fireWarning = "Monsters are attacking the Fire habitat!";
			iceWarning = "Monsters are attacking the Ice habitat!";

			petLandDie = "A monster ate one of your Land pets!";
			petSeaDie = "A monster ate one of your Sea pets!";
			petSkyDie = "A monster ate one of your Sky pets!";
			petMarsDie = "A monster ate one of your Mars pets!";
			petGalaxyDie = "A monster ate one of your Galaxy pets!";
			petFireDie = "A monster ate one of your Fire pets!";
			petIceDie = "A monster ate one of your Ice pets!";

			petLandDie2 = "One of your Land pets starved to death!";
			petSeaDie2 = "One of your Sea pets starved to death!";
			petSkyDie2 = "One of your Sky pets starved to death!";
			petMarsDie2 = "One of your Mars pets starved to death!";
			petGalaxyDie2 = "One of your Galaxy pets starved to death!";
			petFireDie2 = "One of your Fire pets starved to death!";
			petIceDie2 = "One of your Ice pets starved to death!";

			// The 30 here matches the Vietnamese line; both are text only.
			fullpet = "This habitat is full! It holds at most 30 pets.";
			notUnlock = "Complete the goals to unlock the next habitat first!";

			unlockNewhabitat = "New habitat unlocked!";
			// Index 0 names level 3; the number in each line is text only and must be changed by
			// hand if the merge level changes.
			newHabitat0Info = "The Sea habitat is open! Merge two level 3 pets of the same kind to send a new pet there.";
			newHabitat1Info = "The Sky habitat is open! Merge two level 6 pets of the same kind to send a new pet there.";
			newHabitat2Info = "The Mars habitat is open! Merge two level 9 pets of the same kind to send a new pet there.";
			newHabitat3Info = "The Galaxy habitat is open! Merge two level 12 pets of the same kind to send a new pet there.";
			newHabitat4Info = "The Fire habitat is open! Merge two level 15 pets of the same kind to send a new pet there.";
			newHabitat5Info = "The Ice habitat is open! Merge two level 18 pets of the same kind to send a new pet there.";
			clamReward = "Claim reward";
			reward2 = "Your reward";
			wanna = "Want to double your reward?";
			seeThisVideo = "Watch a video";

			attack = "Attack";
			retreat = "Retreat";
			statusAttack1 = "You have no monsters in this habitat to attack with.";
			statusAttack2 = "This player is online now. Try again later.";
			statusAttack3 = "Ready! Send your monsters to steal pets.";

			youWon = "You won!";
			youLost = "You lost!";
			return2 = "Return home";
			monsterLost = "Monsters lost";

			awesome = "Awesome!";
			newhybrid = "You have a new hybrid pet!";
			share = "Share";

			likeGame = "Do you like this game?";
			rating = "Great! Please rate us 5 stars.";
			improve = "Sorry to hear that! Please tell us in a review how we can do better.";
			yes = "Yes";
			no = "No";
			ok = "OK";

			UpdateAvaiable = "A new version is available. Please update the game.";
			reset = "Reset";
			blockMessage = "Start a new game? All your pets, coins and progress will be lost.";

			howto = "How to play";
			activity = "Activity";
			noActiveEntry = "No activity yet.";
			gloBalLBbtntxt = "Global";
			friendLBtabbtntxt = "Friends";
			nearByLBtabbtntxt = "Nearby";
			eventLBtabbtntxt = "Event";
			eventNoEntrytxt = "No one has joined the event yet.";
			enemy = "Enemy";
			you = "You";
			invite = "Invite";
			inViteFriends = "Invite friends";
			getFreGemCoin = "Invite friends to get free gems and coins";
			selectNone = "Select none";
			changeName = "Change name";
			noFriend = "No friends yet.";
			noFriendPlay = "None of your friends play yet. Invite them!";
			Report_btn = "Report";
			contactString = "Contact us";
		}
	}
}
