/*
 * Holds a fixed table of sixty treasure entries and hands them out through one shared instance.
 * Each entry is a TreasuresRow built from a key such as "item_7" and thirteen description strings.
 * The private constructor fills Rows in the same order as the rowIds enum, so casting a rowIds
 * value to int gives that row's list index. The string lookups first turn a name into a rowIds
 * value with Enum.Parse and then index Rows the same way. The GetGenRow pair returns rows typed as
 * IGoogle2uRow, while the GetRow pair returns the concrete TreasuresRow.
 */
using System.Collections.Generic;
using System;
 using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// Sealed and with a private constructor, so the only instance that can exist is the one
	/// NestedTreasures creates. As an IGoogle2uDB, it exposes rows through the GetGenRow overloads
	/// to code that only knows the interface.
	/// </summary>
	public sealed class Treasures : IGoogle2uDB {
		/// <summary>
		/// Holder type whose static field is set by its type initializer. The runtime runs that
		/// initializer once per application domain, even if several threads read Instance at the
		/// same moment, so the sixty rows are built a single time.
		/// </summary>
		private class NestedTreasures
		{			
			/// <summary>
			/// Creating this object runs the whole constructor, adding all sixty rows in one pass
			/// before any lookup can see the list.
			/// </summary>
			internal static readonly Treasures instance = new Treasures(); 
		}
		
		/// <summary>
		/// Members take the values 0 to 59 in declaration order, and each value is also the index
		/// of its row in Rows. For example, item_12 has value 12, which reaches Rows[12], the row
		/// added with key "item_12". Adding, removing or reordering members without making the same
		/// change to the constructor's Add calls moves every later lookup onto a different row.
		/// </summary>
		public enum rowIds {
			item_0, 			item_1, 			item_2, 			item_3, 			item_4, 			item_5, 			item_6, 			item_7, 			item_8, 			item_9, 			item_10, 			item_11, 			item_12, 			item_13, 			item_14, 			item_15, 			item_16, 			item_17, 			item_18, 			item_19, 			item_20, 			item_21, 			item_22, 			item_23, 			item_24, 			item_25, 			item_26, 			item_27, 			item_28, 			item_29, 			item_30, 			item_31, 			item_32, 			item_33, 			item_34, 			item_35, 			item_36, 			item_37, 			item_38, 			item_39, 			item_40, 			item_41, 			item_42, 			item_43, 			item_44, 			item_45, 			item_46, 			item_47, 			item_48, 			item_49, 			item_50, 			item_51, 			item_52, 			item_53, 			item_54, 			item_55, 			item_56, 			item_57, 			item_58, 			item_59		}

		/// <summary>
		/// The same sixty keys as rowIds, as strings in the same order, so rowNames[i] spells the
		/// enum member whose value is i. Keep it in step with both the enum and the constructor
		/// when rows change.
		/// </summary>
		public string[] rowNames = {
 "item_0", "item_1", "item_2", "item_3", "item_4", "item_5", "item_6", "item_7", "item_8", "item_9", "item_10", "item_11", "item_12", "item_13", "item_14", "item_15", "item_16", "item_17", "item_18", "item_19", "item_20", "item_21", "item_22", "item_23", "item_24", "item_25", "item_26", "item_27", "item_28", "item_29", "item_30", "item_31", "item_32", "item_33", "item_34", "item_35", "item_36", "item_37", "item_38", "item_39", "item_40", "item_41", "item_42", "item_43", "item_44", "item_45", "item_46", "item_47", "item_48", "item_49", "item_50", "item_51", "item_52", "item_53", "item_54", "item_55", "item_56", "item_57", "item_58", "item_59"		};
		
		/// <summary>
		/// Filled by the constructor in rowIds order. Every lookup below finds a row by its
		/// position here, not by the key string stored in the row. Because the list is public,
		/// inserting or removing entries from outside shifts positions out of step with rowIds, and
		/// later lookups return different rows.
		/// </summary>
		public List<TreasuresRow> Rows = new List<TreasuresRow>();
		
		/// <summary>
		/// Adds the rows one by one. The position of each Add call, not the key passed to it,
		/// decides which rowIds value reaches the row. So the first argument of the call at
		/// position n must be "item_n", as "item_0" is at index 0 and "item_59" at index 59.
		/// </summary>
		private Treasures()
		{
			// Every call passes fourteen strings: the key, then thirteen descriptions in a fixed
			// column order. Judging by their text, the first description is English and the order
			// is the same in every call. TreasuresRow's parameters give each column its meaning,
			// so a new row must list its texts in this same order or they land in the wrong
			// column.
			Rows.Add(new TreasuresRow(
				"item_0",
				"It only plays RensaVia Games.",
				"Sólo funciona con juegos de RensaVia.",
				"Il n\'y a que des jeux RensaVia.",
				"Eu adoro os jogos do RensaVia.",
				"На нем можно играть только в игры от RensaVia.",
				"它只玩RensaVia Games。",
				"這東西只有 RensaVia 的遊戲。",
				"RensaVia Gamesのゲームしか遊べない。",
				"Er spielt nur Rensavia-Spiele.",
				"Funziona solo con giochi RensaVia.",
				"RensaVia 게임만 플레이합니다.",
				"เล่นได้ในเกมของ RensaVia เท่านั้น",
				"Ia hanya bermain Permainan RensaVia."
			));
			
			// Escaped apostrophes such as \' produce the plain ' character, so they are stored
			// exactly as if written without the backslash.
			Rows.Add(new TreasuresRow(
				"item_1",
				"Humans use these to straighten their hair out.",
				"Usado por humanos para alaciar pelo.",
				"Les humains s\'en servent pour se coiffer.",
				"Os humanos usam isso para pentear o cabelo.",
				"Люди используют их для выпрямления волос.",
				"人类用这些东西来梳理头发。",
				"人類用它們來弄直頭髮。",
				"人間はこれを使って髪の毛をまっすぐにする。",
				"Dieses Dingel verwenden Menschen, um ihre Haare zu glätten.",
				"Gli umani le usano per lisciarsi i capelli.",
				"인간들은 이걸로 머리를 빗습니다.",
				"มนุษย์ใช้มันเพื่อยืดผมให้ตรง",
				"Manusia menggunakan ini untuk meluruskan rambut mereka."
			));
			
			Rows.Add(new TreasuresRow(
				"item_2",
				"Some colors are missing.",
				"Creo que le faltan colores.",
				"Il manque des couleurs.",
				"Algumas cores estão faltando.",
				"Некоторых цветов не хватает.",
				"缺少一些颜色。",
				"有些顏色不見了。",
				"足りない色がある。",
				"Da fehlen ein paar Farben.",
				"Mancano dei colori.",
				"색이 일부 빠져 있네요.",
				"มีสีบางสีหายไป",
				"Ada warna yang hilang."
			));
			
			Rows.Add(new TreasuresRow(
				"item_3",
				"It\'s sad because it\'s slower in water.",
				"Está triste porque es más lento en el agua.",
				"Il est triste, car il va moins vite dans l\'eau.",
				"Está triste porque fica mais devagar na água.",
				"Он грустит, потому что замедляется в воде.",
				"它很难过，因为它在水里更慢。",
				"他很悲傷，因為他在水中速度很慢。",
				"水の中ではゆっくりになっちゃうのが悲しい。",
				"Er ist traurig, weil er im Wasser langsamer ist.",
				"È triste perché rallenta in acqua.",
				"아쉽게도 물에서는 다소 느려집니다.",
				"มันเศร้าเพราะมันเคลื่อนไหวในน้ำได้ช้า",
				"Ia sedih kerana ia perlahan di dalam air."
			));
			
			Rows.Add(new TreasuresRow(
				"item_4",
				"An ancient dreidel.",
				"Una pirinola prehispánica.",
				"Une vieille toupie.",
				"É um pião antigo.",
				"Древний волчок.",
				"一个古老的陀螺。",
				"一個古老的陀螺。",
				"古代のコマ。",
				"Ein uralter Dreidel.",
				"Un antico dreidel.",
				"옛날 장난감입니다.",
				"เดรเดลโบราณ",
				"Dreidel kuno."
			));
			
			Rows.Add(new TreasuresRow(
				"item_5",
				"I don\'t know this person.",
				"No conozco a esta persona.",
				"Je ne connais pas cette personne.",
				"Não conheço essa pessoa.",
				"Я не знаю этого человека.",
				"我不认识这个人。",
				"我不認識這個人。",
				"この人、知らない。",
				"Der kam hier öfter vorbei.",
				"Non conosco questa persona.",
				"이 사람은 누군지 모르겠네요.",
				"ฉันไม่รู้จักคนคนนี้",
				"Saya tidak kenal orang ini."
			));
			
			Rows.Add(new TreasuresRow(
				"item_6",
				"Contains dinosaur DNA!",
				"¡Tiene ADN de dinosaurio!",
				"Contient de l\'ADN de dinosaure\u00A0!",
				"Tem DNA de dinossauro!",
				"Содержит ДНК динозавра!",
				"含有恐龙的DNA！",
				"上面有恐龍的 DNA！",
				"恐竜のDNAが入ってる！",
				"Enthält Dinosaurier-DNA!",
				"Contiene DNA di dinosauro!",
				"공룡 유전자를 가지고 있습니다!",
				"มีดีเอ็นเอไดโนเสาร์!",
				"Mengandungi DNA dinosaur!"
			));
			
			Rows.Add(new TreasuresRow(
				"item_7",
				"Do not put it on if you like your humanity!",
				"¡No te lo pongas si quieres conservar tu humanidad!",
				"Ne le mets pas si tu tiens à ton humanité\u00A0!",
				"Não vista isso se gostar da sua humanidade!",
				"Не надевай ее, если хочешь остаться человеком!",
				"如果你喜欢人性，就不要穿上它！",
				"如果你喜歡人性，千萬別穿上它！",
				"人間のままでいたいなら、かぶらない方がいい！",
				"Nicht anlegen, wenn dir deine Menschlichkeit lieb ist!",
				"Non indossarla se vuoi restare umano!",
				"인간성을 지키고 싶다면 쓰지 마세요!",
				"อย่าใส่มันหากคุณยังรู้สึกมีมนุษยธรรม!",
				"Jangan pakai jika anda ada perikemanusiaan!"
			));
			
			Rows.Add(new TreasuresRow(
				"item_8",
				"Argh! A doubloon from a thieving feline.",
				"¡Yar! ¡Un doblón de un felino pirata!",
				"Arf\u00A0! Un doublon d\'un félin espiègle.",
				"Arr! É um dobrão de um felino ladino.",
				"Ар-р-р! Дублон от кошки-пирата.",
				"哎啊！一枚四处偷窃的猫科动物送来的达布隆金币。",
				"啊！這是小偷貓咪金幣。",
				"よーほー！どろぼうネコ族の金貨。",
				"Argh! Eine Dublone von einer diebischen Mieze.",
				"Argh! Il doblone di un ladro felino.",
				"악! 도둑고양이의 금화군요.",
				"อ๊าก! เหรียญสเปนโบราณจากเจ้าแมวจอมขโมย",
				"Argh! Doubloon daripada filen pencuri."
			));
			
			Rows.Add(new TreasuresRow(
				"item_9",
				"Its pearls stare directly into your soul.",
				"Sus perlas ven directamente a tu alma.",
				"Ses perles se reflètent dans ton âme.",
				"Suas pérolas parecem poder ver sua alma.",
				"Жемчужины прямо в душу тебе смотрят.",
				"它的珍珠能直接透视到你的灵魂。",
				"它的珍珠會直視你的靈魂。",
				"このパールはキミの魂の中をのぞきこむ。",
				"Die Perle blickt tief in deine Seele.",
				"Le sue perle ti guardano dritto nell’anima.",
				"당신의 영혼을 곧장 비추는 진주입니다.",
				"ไข่มุกของมันมองเจาะลึกถึงจิตวิญญาณของคุณ",
				"Mutiaranya merenung terus ke dalam jiwa anda."
			));
			
			// The German column here uses no-break spaces on both sides of the ellipsis, which
			// keeps "..." joined to the words around it when text wraps.
			Rows.Add(new TreasuresRow(
				"item_10",
				"It feels... radioactive.",
				"Se siente... radioactivo.",
				"C\'est... radioactif.",
				"É tão... radioativo.",
				"На ощупь... радиоактивно.",
				"感觉它……具有放射性。",
				"感覺……有輻射。",
				"なんか...放射性っぽい。",
				"Fühlt sich irgendwie\u00A0...\u00A0radioaktiv an.",
				"Sembra... radioattivo.",
				"방사능의... 기운이 느껴져요.",
				"มันรู้สึกเหมือน... สารกัมมันตรังสี",
				"Berasa... radioaktif."
			));
			
			// Columns in one row do not always say the same thing. Here several texts differ in
			// meaning from the first, so each column is kept as its own string rather than derived
			// from another.
			Rows.Add(new TreasuresRow(
				"item_11",
				"She is always there to defend.",
				"Un caleidoscopio es su corazón.",
				"C\'est une protectrice intrépide.",
				"Ela está sempre lá para defender.",
				"Она всегда защитит.",
				"她时刻准备着防御。",
				"她總是在那裡守衛著。",
				"いつもそこにいて守ってくれる。",
				"Sie ist immer zur Verteidigung bereit.",
				"Chi ci difende sei ancora tu.",
				"언제나 방어 준비를 하고 있습니다.",
				"เธอคอยแก้ต่างให้เสมอ",
				"Dia selalu anda di sana untuk mempertahankannya."
			));
			
			Rows.Add(new TreasuresRow(
				"item_12",
				"Goes well with olive oil.",
				"Sabe muy rico con aceite de olivo.",
				"Ça va bien avec de l\'huile d\'olive.",
				"Combina bem com azeite de oliva.",
				"Очень полезно для детей. Честно.",
				"与橄榄油很搭。",
				"與橄欖油很搭。",
				"オリーブオイルに合う。",
				"Olivia liebt das.",
				"Si abbinano bene all’olio d’oliva.",
				"올리브 오일과 궁합이 좋습니다.",
				"เข้าได้ดีกับน้ำมันมะกอก",
				"Sesuai dengan minyak zaitun."
			));
			
			Rows.Add(new TreasuresRow(
				"item_13",
				"Keeps my eyes moist.",
				"Mantiene la humedad de los ojos.",
				"Pour garder les yeux mouillés.",
				"Mantém meus olhos molhados.",
				"Глаза запотели.",
				"能让我的眼睛保持湿润。",
				"這能讓我的眼睛濕潤。",
				"目が乾かない。",
				"Hält meine Augen feucht.",
				"Mantiene gli occhi umidi.",
				"눈을 촉촉하게 지켜줍니다.",
				"ทำให้ตาของฉันชุ่มชื้นอยู่เสมอ",
				"Memastikan mata saya lembap."
			));
			
			Rows.Add(new TreasuresRow(
				"item_14",
				"Keep away from the turtles!",
				"¡Aléjalo de las tortugas!",
				"À éloigner des tortues\u00A0!",
				"Fique longe das tartarugas!",
				"Держать подальше от черепах!",
				"不要靠近乌龟！",
				"離烏龜遠點！",
				"カメに見せるな！",
				"Von den Schildkröten fernhalten!",
				"Tenere fuori dalla portata delle tartarughe!",
				"거북이한테 가까이 가지 마세요!",
				"อย่าเข้าไปใกล้เจ้าเต่าพวกนี้!",
				"Jauhkan diri daripada penyu!"
			));
			
			Rows.Add(new TreasuresRow(
				"item_15",
				"Suddenly, I feel sad...",
				"Me siento triste...¿Por qué?",
				"Je me sens triste, tout d\'un coup...",
				"Ai, que dó.",
				"Кто на свете всех милее...",
				"顿时，我觉得很伤心……",
				"突然間我感到了悲傷……",
				"突然悲しくなってきた...",
				"Ich fühle mich plötzlich so traurig ...",
				"Mi sento improvvisamente triste...",
				"갑자기 슬퍼지네요...",
				"รู้สึกเศร้าขึ้นมาทันที...",
				"Tiba-tiba, saya rasa sedih..."
			));
			
			Rows.Add(new TreasuresRow(
				"item_16",
				"Its head feels very squishy.",
				"Su cabeza es muy frágil.",
				"Sa tête semble molle.",
				"Dá vontade de apertar essa cabeça.",
				"А почему такие большие глазки?",
				"它的头感觉非常湿软。",
				"他的頭很軟。",
				"頭がぐにゃぐにゃする感じ。",
				"Der Kopf fühlt sich so schwammig an.",
				"La sua testa è così molliccia.",
				"머리가 무척 말랑말랑합니다.",
				"หัวของมันรู้สึกนุ่มมาก",
				"Kepalanya rasa sangat lembut."
			));
			
			Rows.Add(new TreasuresRow(
				"item_17",
				"I think there\'s someone inside.",
				"Creo que hay alguién adentro.",
				"Je crois qu\'il y a quelqu\'un à l\'intérieur.",
				"Acho que tem alguém lá dentro.",
				"Кажется, внутри кто-то есть.",
				"我觉得里面有人。",
				"我想有人在裡面。",
				"中に誰かいる。",
				"Ich glaube, da ist jemand drin.",
				"Credo ci sia qualcuno dentro.",
				"안에 누가 있는 것 같아요.",
				"ฉันคิดว่ามีคนอยู่ข้างในนั้น",
				"Saya rasa ada orang di dalam."
			));
			
			Rows.Add(new TreasuresRow(
				"item_18",
				"It can fit two people and still float.",
				"Seguiría flotando aún con dos personas encima.",
				"Elle peut flotter même avec deux personnes.",
				"Cabem duas pessoas tranquilamente.",
				"На ней вполне уместятся двое.",
				"它可以容下两个人，而不会下沉。",
				"它可以裝兩個人，還能漂浮。",
				"人が二人乗ってもまだ浮いてる。",
				"Da passen ZWEI Leute rauf und es schwimmt immer noch.",
				"Può portare due persone e galleggiare comunque.",
				"두 명을 태우고도 뜰 수 있어요.",
				"มีพื้นที่พอสำหรับสองคน และก็ยังลอยได้",
				"Ia boleh memuatkan dua orang dan masih terapung."
			));
			
			// Straight double quotes inside a text are written as \", which stores an ordinary "
			// character. Curly quotes such as “ ” in other columns are literal characters and need
			// no escape.
			Rows.Add(new TreasuresRow(
				"item_19",
				"A treasure map with no \"X\"... how curious.",
				"Un mapa que no marca con \"X\" el tesoro... ¡Qué curioso!",
				"Une carte au trésor sans \"X\"... Curieux.",
				"Um mapa com um X... O que terá por lá?",
				"Карта сокровищ без крестика... интересно.",
				"一张没有“X”的藏宝图……好奇怪。",
				"一個沒有「X」記號的寶藏圖……真是有趣。",
				"Xマークがついてない宝の地図...変だな。",
				"Eine Schatzkarte ohne ein „X“ ... das ist seltsam.",
				"Una mappa del tesoro senza la “X”... che strano.",
				"X 표시 없는 보물 지도라... 신기하네요.",
				"แผนที่ขุมสมบัติที่ไม่มีเครื่องหมาย \"X\"... น่าสงสัยมาก",
				"Peta harta karun tanpa \"X\"... mencurigakan."
			));
			
			Rows.Add(new TreasuresRow(
				"item_20",
				"It only sees half the sea.",
				"Sólo ve la mitad del mar.",
				"Il ne voit que la moitié de la mer.",
				"Ele vê o mar pela metade.",
				"Видит только половину моря.",
				"它只能看到一半的海洋。",
				"他只見過一半的海洋。",
				"海を半分だけ見てる。",
				"Sieht nur das halbe Meer.",
				"Vede solo metà del mare.",
				"바다의 절반만 볼 수 있어요.",
				"มันเคยเห็นทะเลเพียงครึ่งเดียว",
				"Ia hanya melihat sebahagian daripada laut."
			));
			
			Rows.Add(new TreasuresRow(
				"item_21",
				"Smile you son of a fish.",
				"De las mejores quijadas del lugar.",
				"Un beau sourire de poisson.",
				"Diga \"ah\"!",
				"Улыбнись! Скажи «сы-ы-ыр».",
				"咧嘴笑吧，你个鱼儿子。",
				"他嘲笑你是魚的兒子。",
				"さあ笑え。",
				"Lächeln, bitte.",
				"Sorridi, figlio di balena.",
				"웃어요, 물고기 친구.",
				"ยิ้มกว้างๆ แบบฉลามน่ะ",
				"Senyum anak ikan."
			));
			
			Rows.Add(new TreasuresRow(
				"item_22",
				"It glows with ancient wisdom.",
				"Su brillo transmite sabiduria eterna.",
				"Sa lueur est ancienne.",
				"Seu brilho vem de uma sabedoria antiga.",
				"Светится древней мудростью.",
				"它闪耀着古老的智慧。",
				"它閃耀著古老的智慧光芒。",
				"古代の知恵で光ってる。",
				"Glüht voll uralter Weisheit.",
				"Risplende di antica saggezza.",
				"옛 지혜로 반짝반짝 빛나요.",
				"มันเติบโตด้วยภูมิปัญญาโบราณ",
				"Ia berkilau dengan kebijaksanaan kuno."
			));
			
			// Most columns here repeat the same Latin-script text unchanged, which shows a row may
			// hold identical strings in several columns.
			Rows.Add(new TreasuresRow(
				"item_23",
				"P. Sherman 42 Wallaby Way, Sydney",
				"P. Sherman, Calle Wallaby, 42 Sydney.",
				"P. Shermann 42 Wallaby Way, Sydney",
				"P. Sherman 42 Wallaby Way, Sydney.",
				"П. Шерман, 42, Валлаби-вей, Сидней.",
				"悉尼袋鼠大街42号P.歇尔曼",
				"謝爾曼 42 瓦勒比、雪梨",
				"シドニー、ワラビー通り42番地、P・シャーマン",
				"P. Sherman 42 Wallaby Way, Sydney",
				"P. Sherman 42 Wallaby Way, Sydney",
				"P. 셔먼 42 왈라비 웨이, 시드니",
				"P. Sherman 42 Wallaby Way, Sydney",
				"P. Sherman 42 Wallaby Way, Sydney"
			));
			
			Rows.Add(new TreasuresRow(
				"item_24",
				"Doesn\'t like being on land.",
				"No le gusta la tierra firme.",
				"Il n\'aime pas être hors de l\'eau.",
				"Ele não gosta muito de estar em terra.",
				"Не любит быть на суше.",
				"不喜欢在陆地上。",
				"他不喜歡上陸。",
				"陸の上が嫌い。",
				"Ist selten an Land.",
				"Non ama stare a terra.",
				"땅 위에 있는 걸 좋아하지 않아요.",
				"ไม่ชอบอยู่บนบก",
				"Tidak suka berada di atas tanah."
			));
			
			// Quotes can sit in the middle of a word, as in the first column. The \" escape stores
			// the character there just as it does at the ends of a phrase.
			Rows.Add(new TreasuresRow(
				"item_25",
				"A \"Tee\" of a Mana\"T\"ina.",
				"Una manatí \"playera\".",
				"Un T-shirt mignon.",
				"Boita gata, né?",
				"Как на морской корове седло.",
				"海牛图案的T恤。",
				"魔法蒂娜的T字衫",
				"マナTシャツ。",
				"Ein See-Kuh-Ri-T-Shirt, ganz sicher.",
				"La magliettina di Tina la Lamantina.",
				"매너\"티\"나의 \"티\"예요.",
				"เสื้อยืด ของ มานา\"ที\"น่า",
				"Kemeja Mana\"T\"ina."
			));
			
			Rows.Add(new TreasuresRow(
				"item_26",
				"It\'s a naugtylus.",
				"Un nautilo medio desvestido.",
				"Un nautile bizarre.",
				"Suas razões não são nada áureas.",
				"Их зовут головоногими, потому что у них все с ног на голову.",
				"是只鹦鹉螺。",
				"這是鸚鵡螺。",
				"Oh！無害。",
				"Das ist ein Muschelhöschen.",
				"È un naHOTilus.",
				"말을 잘 안 들어요.",
				"มันคือหอยงวงช้างแสนซน",
				"Ia nakal."
			));
			
			Rows.Add(new TreasuresRow(
				"item_27",
				"Don\'t let its fluffy face fool you. All hamsters are evil.",
				"Que su ternura no te engañe. ¡Todos los hamsters son malvados!",
				"Ne te laisse pas berner par son visage mignon. Les hamsters sont maléfiques.",
				"Não se deixe levar pelo rostinho fofinho. Hamsters são malignos.",
				"Не дай этой пушистой мордашке себя обдурить. Хомячки — зло.",
				"不要被它毛茸茸的脸所蒙蔽。所有的仓鼠都是坏蛋。",
				"別讓他毛茸茸的臉愚弄你。所有倉鼠都是邪惡的！",
				"モフモフ顔に騙されるな。すべてのハムスターは邪悪だ。",
				"Lass dich von seinem süßen Gesicht nicht täuschen. Hamster sind böse.",
				"Non farti ingannare dal suo musetto peloso. I criceti sono il male.",
				"귀여운 얼굴에 속지 마세요. 햄스터들은 다들 사악하거든요.",
				"อย่าโดนใบหน้าปุกปุยนี้หลอกเชียว พวกแฮมสเตอร์ร้ายทุกตัวนั่นแหละ",
				"Jangan biarkan wajahnya yang berbulu menipu anda. Semua hamster jahat."
			));
			
			Rows.Add(new TreasuresRow(
				"item_28",
				"There\'s a reason it\'s called a partygrade.",
				"¡Un tardígrado desmadrugado! ¡Felicidades!",
				"Il aime faire la fête.",
				"É um tardigrato... pela festinha surpresa.",
				"Ее называют «громкоходка».",
				"这只水熊虫爱派对是有原因的。",
				"他被稱為水熊蟲是有原因的。",
				"パーティー大好き。",
				"Ich habe einen Bären. Ich habe Wasser. Wasserbär!",
				"La tardigrada non fa mai tardi alle feste.",
				"확실히 이름값을 하네요.",
				"มันมีเหตุผลสำหรับชื่อหอยงวงช้างจอมปาร์ตี้",
				"Ada sebab ia dipanggil ulat air."
			));
			
			Rows.Add(new TreasuresRow(
				"item_29",
				"Never wake a sleeping shrimp.",
				"Camarón que se duerme...",
				"Ne réveille jamais une crevette assoupie.",
				"Tem conversa que faz até camarão dormir.",
				"Не буди спящую креветку.",
				"永远不要叫醒睡觉的虾米。",
				"永遠不要吵醒沉睡的蝦。",
				"寝たエビを起こすな。",
				"Hüte dich vor schlafenden Shrimps.",
				"Non svegliare il gambero che dorme.",
				"잠 자는 새우를 깨우지 마세요.",
				"อย่าปลุกกุ้งที่หลับอยู่อย่างเด็ดขาด",
				"Jangan sekali-kali kejutkan udang yang sedang tidur."
			));
			
			Rows.Add(new TreasuresRow(
				"item_30",
				"This muertito drowned long ago.",
				"Este muertito se ahogó hace mucho tiempo.",
				"Mieux vaut ne pas l\'embêter.",
				"Capitão Muertito... já passou da validade.",
				"Этот бедняга давно утонул.",
				"这个可怜鬼很久以前就淹死了。",
				"這可憐的傢伙很久以前就淹死了。",
				"はるか昔に溺死した。",
				"Dieser Muertito ist schon vor Ewigkeiten ertrunken.",
				"Questo poveretto è annegato tanto tempo fa.",
				"오래 전에 물속에 가라앉았습니다.",
				"ผู้ที่น่าสงสารนี้เสียชีวิตนานแล้ว",
				"Orang yang malang ini lemas satu ketika dahulu."
			));
			
			Rows.Add(new TreasuresRow(
				"item_31",
				"Cpt. Moby Dick IV, scourge of the seven seas.",
				"Capitán Moby Dick IV, escoria de los siete mares.",
				"Capitaine Moby Dick IV, fléau des sept mers.",
				"Cap. Moby Dick Bisneto, terror dos sete mares.",
				"Капитан Моби Дик IV, наказание семи морей.",
				"白鲸四船长——七片海洋的祸害。",
				"船長莫比迪克 IV 世，又名七海禍害。",
				"海の災厄、モビーディック船長4世。",
				"Captain Moby Dick IV, Plage der Sieben Weltmeere.",
				"Capitan Moby Dick IV, terrore dei sette mari.",
				"일곱 바다의 지배자, 모비 딕 IV 선장입니다.",
				"กัปตันโมบี ดิก IV ผู้ก่อกวนน่านน้ำทั้งเจ็ด",
				"Cpt. Moby Dick IV, bencana tujuh lautan."
			));
			
			Rows.Add(new TreasuresRow(
				"item_32",
				"Purpsula! A magical sea octopus.",
				"¡Púrpsula! Un pulpo mágico de mar.",
				"Ursulette\u00A0! Une pieuvre magique.",
				"Pólvora! A bruxa explosiva do mar.",
				"Это же Пурпсула! Все русалки в опасности!",
				"乌苏拉！神奇的海章鱼。",
				"普普蘇拉！神奇的海章魚。",
				"魔法のタコ。",
				"Purpursula! Ein magischer Tintenfisch.",
				"Purpsula! Un magico polpo marino.",
				"우와! 마법의 바다 문어군요.",
				"เพอร์ซูลา! ปลาหมึกทะเลมหัศจรรย์",
				"Ursula! Sotong laut ajaib."
			));
			
			Rows.Add(new TreasuresRow(
				"item_33",
				"A figurine of a caped kappa.",
				"¡Un monstruo kappa con capa!",
				"Un kappa à cape.",
				"Um kappa com uma capa.",
				"Суперкаппа спешит на помощь!",
				"披着斗篷的河童小雕像。",
				"斗篷小雕像。",
				"マントをつけたカッパのフィギュア。",
				"Eine Figur eines Kappa mit Kappe.",
				"La statuetta di un kappa con la cappa.",
				"망토 걸친 갓파의 조각상입니다.",
				"ตุ๊กตาคัปปะใส่เสื้อคลุม",
				"Patung kappa dengan mantel."
			));
			
			Rows.Add(new TreasuresRow(
				"item_34",
				"It\'s looking for lavagirl.",
				"Sigue buscando a lavagirl.",
				"Il cherche quelqu\'un.",
				"Onde está a garota de lava?",
				"Кажется, он кого-то ждет.",
				"它正在寻找岩浆女孩。",
				"他在尋找岩漿女孩。",
				"マグマガールを探してる。",
				"Sucht nach einer Lavafrau.",
				"È in cerca di Lavagirl.",
				"라바걸을 찾고 있어요.",
				"มันตามหาสาวน้อยลาว่า",
				"Nampak seperti gadis larva."
			));
			
			Rows.Add(new TreasuresRow(
				"item_35",
				"Main ingredient in salty milkshakes.",
				"El ingrediente principal de la malteada salada.",
				"Ingrédient principal des milkshakes salés.",
				"Ingrediente importante dos shakes marinhos.",
				"Основной ингредиент соленых молочных коктейлей.",
				"咸奶昔的主要成分。",
				"加鹽奶昔的主要成分。",
				"しょっぱいミルクセーキの主な材料。",
				"Hauptzutat eines salzigen Milchshakes.",
				"Ingrediente principale dei frullati salati.",
				"짭짤한 밀크셰이크의 주 재료입니다.",
				"ส่วนผสมหลักของมิลค์เชครสเค็ม",
				"Ramuan utama ialah susu kocak masin."
			));
			
			Rows.Add(new TreasuresRow(
				"item_36",
				"Looks like it\'s on the way towards to the EAC.",
				"¿Por dónde queda la CAO?",
				"Il est en route pour l\'aventure.",
				"Parece estar procurando algo.",
				"Кажется, он плывет в сторону Восточно-Австралийского течения.",
				"好像它在朝着东澳大利亚海流游去。",
				"看來它正在往EAC前進。",
				"環境アセスメントセンターに向かう途中のようだ。",
				"Ist auf dem Weg ins blaue Meer.",
				"Sembra stia per imboccare la Corrente Orientale Australiana.",
				"EAC로 가고 있는 것 같아요.",
				"ดูเหมือนมันจะใกล้จะถึง EAC แล้ว",
				"Nampaknya ia sedang menuju ke arah EAC."
			));
			
			Rows.Add(new TreasuresRow(
				"item_37",
				"Just came down from a cliff by the sea.",
				"Le duele en el fondo de su corazón.",
				"Ça provient d\'une falaise près de la mer.",
				"Ela veio das profundezas do mar visitar seu amiguinho.",
				"Она только что с утеса.",
				"刚从海边的悬崖下来。",
				"他剛從海邊的懸崖上下來。",
				"海に面した崖から来たばかり。",
				"Stürzte sich von einem Kliff in die See.",
				"È rotolato giù da una scogliera sul mare.",
				"해안 절벽에서 내려왔습니다.",
				"เพิ่งลงมาจากหน้าผาชายทะเล",
				"Baru datang dari tebing di tepi laut."
			));
			
			// Text inside \" escapes stays part of the same string. Each row still passes exactly
			// fourteen arguments, however many quote marks its texts contain.
			Rows.Add(new TreasuresRow(
				"item_38",
				"Someone told me these are called \"butts\".",
				"Creo que es un \"BATO\".",
				"Il paraît qu\'on appelle ça des \"gâteaux\".",
				"É um barquinho, literalmente.",
				"Они называются «глотки».",
				"有人告诉我这个叫“舟”。",
				"有人告訴我這東西叫「屁股」。",
				"「お尻」って呼ばれてるらしい。",
				"Das Boot.",
				"Finché la barca va, lasciala andare.",
				"누가 그러는데 저걸 \"엉덩이\"라고 부른다네요.",
				"มีคนบอกฉันว่ามันเรียกว่า \"บัตต์\"",
				"Seseorang memberitahu saya, ini dipanggil \"punggung\"."
			));
			
			Rows.Add(new TreasuresRow(
				"item_39",
				"Looks weirdly \"medicinal\" somehow.",
				"Parece tener propiedades curativas",
				"Il est vraiment très étrange.",
				"É estranhamente \"medicinal\".",
				"Как будто какой-то медицинский прибор.",
				"怪异的“治愈系”。",
				"看起來有種奇怪的「藥用」性質。",
				"なんとなく「医療的」に見える。",
				"Ein Fischauge. Kommt in die Suppe.",
				"Che occhi grandi che hai!",
				"왠지 약을 빤 듯한 느낌이 듭니다.",
				"ประหลาดจริง มันดูเหมือน \"ยา\" มาก",
				"Nampak seperti \"perubatan\" yang pelik."
			));
			
			Rows.Add(new TreasuresRow(
				"item_40",
				"A mighty Bubble Bee!",
				"¡Una burbubeja!",
				"Une abeille-bulle\u00A0!",
				"Que abolhão!",
				"Этот шмель совсем не мохнатый.",
				"巨大的泡泡蜜蜂！",
				"強大的氣泡蜜蜂！",
				"強い泡のハチ！",
				"Eine fröhliche Blasebiene!",
				"Vola, vola, vola, vola, vola l’ape Bolla!",
				"멋진 \"버블 비\"예요!",
				"มันคือผึ้งบับเบิลผู้ยิ่งใหญ่!",
				"Bubble Bee yang gagah!"
			));
			
			Rows.Add(new TreasuresRow(
				"item_41",
				"Steered the lives of many adrift...",
				"Llevó a varios por el mal camino.",
				"Il a causé la perte de nombreuses personnes.",
				"Depois disso, quem me navega é o mar.",
				"Он многих сбил с пути...",
				"让许多生命随波逐流……",
				"操縱了許多漂流者的生活……",
				"いろんな人の運命を左右したもんだ...",
				"Lenkte die Wege vieler Schiffbrüchiger ...",
				"Ha portato alla deriva molte vite...",
				"수많은 표류자들을 안내해 주었죠.",
				"นำทางชีวิตของผู้ไม่มีจุดหมายหลายคน...",
				"Mengemudi kehidupan orang yang hanyut..."
			));
			
			Rows.Add(new TreasuresRow(
				"item_42",
				"Used to belong to a kid called Ned.",
				"Solía pertenecer a un chico llamado Ned.",
				"Appartenait à un enfant prénommé Ned.",
				"Era de um garoto chamado Ned.",
				"Он принадлежал мальчику по имени Нед.",
				"以前的主人是个叫内德的孩子。",
				"曾經是一位叫尼德的孩子所有。",
				"ネッドという名前の子供のものだった。",
				"Gehörte mal einem Kind namens Ned.",
				"Apparteneva a un bambino di nome Ned.",
				"네드라는 아이의 것이었습니다.",
				"เคยเป็นของเด็กชายคนหนึ่งที่ชื่อเน็ด",
				"Dahulu dimiliki oleh budak bernama Ned."
			));
			
			Rows.Add(new TreasuresRow(
				"item_43",
				"An exquisite undersea export for the privileged.",
				"Una exquisita exportación de Intra-Mar",
				"Un produit marin fabuleux.",
				"É um produto exótico do fundo do mar.",
				"Подводный товар превосходного качества.",
				"精致的海底宝贝，专为享有特权之人提供。",
				"為特權者提供精緻海底出口品。",
				"特権のある人用の素敵な海中の乗り物。",
				"Ein wundervoller Tiefsee-Export für die Privilegierten.",
				"Una delizia sottomarina per i privilegiati.",
				"특별한 계층만이 누릴 수 있었던 아름다움 수중 특산품입니다.",
				"ของส่งออกใต้ทะเลสุดหรูสำหรับอภิสิทธิ์ชน",
				"Eksport barangan dalam laut yang indah untuk keistimewaan."
			));
			
			Rows.Add(new TreasuresRow(
				"item_44",
				"It\'s a baby monster from a baby lake!",
				"¡Un monstruo bebé de un lago bebé!",
				"C\'est un bébé monstre d\'un petit lac\u00A0!",
				"É um monstrinhozinho de um laguinhoinho.",
				"Детеныш чудовища, который водится в детском озере.",
				"来自宝宝湖泊的宝宝怪兽！",
				"這是來自嬰兒湖的幼獸怪物！",
				"赤ちゃん湖から来た赤ちゃんモンスター！",
				"Ein Babymonster aus dem Babysee!",
				"Un piccolo mostro di un piccolo lago!",
				"작은 호수의 아기 괴물입니다!",
				"มันคือปีศาจร้ายตัวจิ๋วจากทะเลสาบจิ๋ว!",
				"Ini bayi raksasa daripada tasik bayi!"
			));
			
			Rows.Add(new TreasuresRow(
				"item_45",
				"Look! An amenomomnee!",
				"¡Una anemonema!",
				"C\'est une sorte d\'anémone\u00A0!",
				"Olha, é uma amênoma, amêmona... hã...",
				"Смотри! Анемон-лимон!",
				"看！海葵宝宝！",
				"瞧！一隻觸角怪！",
				"見て！いそぎいそぎぎんちゃく！",
				"Schau mal! Eine Amenomomenee!",
				"Guarda! Un’amenome!",
				"와! 아네모네 같아요!",
				"ดูนั่นสิ! อะนีโมนนนนน!",
				"Lihat! Anemone!"
			));
			
			Rows.Add(new TreasuresRow(
				"item_46",
				"What savage human hath pierced the mighty cucumber?",
				"¡Salvaje quien ha osado atacar al legendario pepino marino!",
				"Il semble être coincé.",
				"Que pepino, hein?",
				"Проиграл дуэль на шпажках.",
				"大家因为它那黏黏的身体叫它“黏人的小妖精”。",
				"每個人都叫他「卡住者」，因為他被穿了過去。",
				"棒が刺さってるいばりんぼう。",
				"Eine Seegurke ist ein Gemüse.",
				"Un cetriolino di mare.",
				"다들 이상한 별명으로 부르고 있습니다.",
				"ทุกคนเรียกมันว่า \"คนอวดดี\" เพราะมันทะนงตัว",
				"Semua orang memanggilnya \"lekat\" kerana ia melekat."
			));
			
			// The longest entry, with two sentences per column. Nothing in this class limits text
			// length; each string is stored as written.
			Rows.Add(new TreasuresRow(
				"item_47",
				"After strenuous training it´s able to open its third eye. Making things unexpectedly unclear.",
				"Meditó la mitad de su vida y abrió su tercer ojo. No es tan útil como supuso.",
				"Il a réussi à ouvrir son troisième œil. Il n\'y voit pas plus clair.",
				"Depois de muito tentar abrir seu terceiro olho, agora ele não fecha mais.",
				"Третий глаз удалось открыть только после усердных тренировок. Удивительно, но зрение не улучшилось.",
				"紧张的训练后能够睁开第三只眼。于是看事物格外不清晰了。",
				"經過艱苦的訓練，他能開啟第三隻眼。這意外地讓事物更加模糊。",
				"筆舌に尽くしがたい訓練の末に第三の目が開くようになった。物事をびっくりするほどややこしくする。",
				"Nach langem Training öffnete sich das dritte Auge. Das machte vieles unerwarteterweise unklar.",
				"Dopo un duro allenamento è in grado di aprire il terzo occhio. Il che non gli fa vedere le cose più chiaramente.",
				"눈물겨운 훈련 끝에 제3의 눈을 떴습니다. 하지만 덕분에 눈이 더 나빠졌어요.",
				"หลังจากฝึกฝนอย่างหนัก มันก็สามารถเปิดตาที่สามได้ ทำให้สิ่งต่างๆ ไม่ชัดเจนขึ้นอย่างไม่คาดคิด",
				"Selepas menjalani latihan yang berat, ia dapat membuka mata ketiganya. Menjadikan perkara tidak jelas tanpa dijangka."
			));
			
			Rows.Add(new TreasuresRow(
				"item_48",
				"Waiting for the call of a forgotten language.",
				"Espera el llamado de un lenguaje olvidado.",
				"Il attend l\'appel d\'une langue oubliée.",
				"Estão esperando o chamado daqueles que dormem.",
				"Ждет зова на забытом языке.",
				"等待着召唤一种被遗忘的语言。",
				"他在等待被遺忘的語言的召喚。",
				"忘れられた言語で呼ばれるのを待っている。",
				"Wartet auf den Ruf in einer längst vergessenen Sprache.",
				"Attende il richiamo di una lingua dimenticata.",
				"잊혀진 언어의 부름을 기다리고 있습니다.",
				"รอการเรียกของภาษาที่ถูกลืม",
				"Menunggu panggilan bahasa yang telah dilupakan."
			));
			
			Rows.Add(new TreasuresRow(
				"item_49",
				"It\'s a lonely fishing pole with only two fingers but a full heart.",
				"Una solitaria caña de pescar con sólo 2 dedos pero un corazón completo.",
				"Une canne à pêche solitaire avec un grand cœur.",
				"É uma varinha, mas de pescar.",
				"Эта удочка очень дружелюбна.",
				"一根孤独的钓鱼竿，虽只有两根手指但有一颗完整的心。",
				"這是一根孤獨的釣魚竿，只有兩根手指，但有一顆完整的心。",
				"指が二本しかない孤独な釣りざお。でも心は満ち足りている。",
				"Eine einsame Angelrute mit nur zwei Fingern, aber mit ganzem Herzen.",
				"Una canna da pesca solitaria con solo due dita ma un grande cuore.",
				"손가락은 두 개뿐이지만 마음은 따뜻한, 외로운 낚싯대입니다.",
				"มันคือเบ็ดตกปลาที่โดดเดี่ยว มีนิ้วมือสองนิ้วแต่หัวใจเต็มร้อย",
				"Tiang pancing yang kesepian dengan hanya dua jari tetapi mempunyai perasaan yang kuat."
			));
			
			Rows.Add(new TreasuresRow(
				"item_50",
				"Looks like an axolochi from a another dimension.",
				"Parece ser un axolochi de otra dimensión.",
				"On dirait un axolochi d\'une autre dimension.",
				"Parece um axolotchi de outra dimensão.",
				"Это похоже на аксолочи из другого измерения.",
				"好像是来自另一个维界的萌宠蝾螈。",
				"看起來像來自另一個維度的電子美西螈。",
				"異次元から来たうーぱっちに見える。",
				"Sieht aus wie ein Axolotchi aus einer anderen Dimension.",
				"Sembra un axolochi di un’altra dimensione.",
				"다른 차원의 아홀로치 같아요.",
				"ดูเหมือนแอกโซโลจิจากต่างมิติ",
				"Nampak seperti axolochi dari dimensi lain."
			));
			
			Rows.Add(new TreasuresRow(
				"item_51",
				"Time to look for treasure!",
				"¡Hora de buscar tesoros!",
				"Partons à la chasse au trésor\u00A0!",
				"Vamos caçar tesouros!",
				"Пора искать сокровище!",
				"是时候去寻找宝藏了！",
				"該去尋寶了！",
				"さあ、宝探しを始めよう！",
				"Zeit, nach Schätzen zu suchen!",
				"È ora di cercare un tesoro!",
				"보물을 찾을 시간입니다!",
				"ได้เวลารับทรัพย์แล้ว!",
				"Masa untuk mencari harta karun!"
			));
			
			Rows.Add(new TreasuresRow(
				"item_52",
				"It might bring you luck.",
				"Puede que te traiga suerte.",
				"Il peut te porter chance.",
				"Pode te trazer sorte.",
				"Может быть, оно принесет тебе удачу.",
				"它可能会给你带来好运。",
				"這或許會為你帶來好運。",
				"幸運を運んでくるかもしれない。",
				"Das könnte dir Glück bringen.",
				"Potrebbe portarti fortuna.",
				"행운을 가져다 줄지도 몰라요.",
				"มันอาจนำโชคดีมาให้คุณได้",
				"Anda mungkin bernasib baik."
			));
			
			Rows.Add(new TreasuresRow(
				"item_53",
				"It looks very squishable.",
				"Se ve muy puchurrable.",
				"Il a l\'air tout mou.",
				"Parece gostoso de apertar.",
				"Кажется, тронь — и раздавишь.",
				"它看起来可以挤扁。",
				"它看起來很容易扁掉。",
				"ムニムニしたくなる感じ。",
				"Das sieht so knuffig aus.",
				"Sembra perfetto da schiacciare.",
				"무척 잘 으깨지게 생겼습니다.",
				"มันดูนุ่มนิ่มน่ารักจัง",
				"Nampak macam boleh dipicit."
			));
			
			Rows.Add(new TreasuresRow(
				"item_54",
				"I always thought you\'d be more scary.",
				"Siempre pensé que serías más aterrador.",
				"Je pensais qu\'il serait plus effrayant.",
				"Não parece muito assustador.",
				"Мне всегда казалось, что ты пострашнее.",
				"我一直认为你会更吓人。",
				"我一直認為你會更嚇人。",
				"もっと怖い感じかと思ってた。",
				"Ich hielt dich immer für gruseliger.",
				"Ho sempre pensato che fossi più spaventoso.",
				"조금 더 무서울 거라고 늘 생각했는데...",
				"เคยคิดเสมอว่าเจ้าจะต้องน่ากลัวกว่านี้",
				"Saya selalu ingat awak menakutkan."
			));
			
			Rows.Add(new TreasuresRow(
				"item_55",
				"I can see the angels dancing. Time for more ADAM.",
				"Puedo ver ángeles bailando. Hora de más ADAM.",
				"Je vois des anges danser. Récupérons plus d\'ADAM.",
				"O presente perfeito para a irmãzinha do seu amigo.",
				"Я вижу танцующих ангелов. Нужно больше АДАМа!",
				"我可以看到天使们在跳舞。现在是亚当的时刻",
				"我看到天使們在跳舞。更多亞當出場了。",
				"天使が踊ってるのが見える。もっとADAMを",
				"Ich sehe Engel tanzen. Zeit für mehr ADAM",
				"Vedo gli angeli danzare. È ora di altro ADAM.",
				"춤 추는 천사들이 보여요. 아담이 더 있어야겠어요.",
				"ฉันได้เห็นนางฟ้าเต้นรำแล้ว นี่จะเป็นเวลาของอดัมเท่านั้น",
				"Saya nampak bidadari menari. Masa untuk lebih banyak ADAM"
			));
			
			Rows.Add(new TreasuresRow(
				"item_56",
				"Do not touch the forbidden treasure.",
				"No toques el tesoro prohibido",
				"Ne touche pas au trésor interdit.",
				"Não toque no tesouro proibido.",
				"Не прикасайся к запретному сокровищу",
				"不要触碰被禁的宝藏",
				"別碰被禁的寶藏",
				"禁じられた宝物に触ってはいけない",
				"Nicht den verbotenen Schatz anfassen",
				"Non toccare il tesoro proibito.",
				"금단의 보물에 손을 대지 마세요.",
				"อย่าจับต้องของมีค่าที่ต้องห้าม",
				"Jangan sentuh harta karun larangan"
			));
			
			Rows.Add(new TreasuresRow(
				"item_57",
				"A spectacular jewel thrown into the sea.",
				"Una joya espectacular tirada al mar",
				"Un bijou magnifique lancé dans la mer.",
				"Uma joia espetacular lançada ao mar.",
				"Драгоценный камень необычайной красоты, выброшенный в море",
				"一颗被扔到海里的璀璨宝石",
				"扔進大海的一顆精美寶石",
				"海に投げ込まれた素晴らしい宝石",
				"Ein wundervolles Juwel, das ins Meer geworfen wurde",
				"Un meraviglioso gioiello gettato in mare.",
				"바다에 던져진 굉장한 보석입니다.",
				"เพชรเม็ดงามเลอค่าที่ถูกโยนทิ้งทะเล",
				"Permata yang luar biasa dicampakkan ke dalam laut"
			));
			
			Rows.Add(new TreasuresRow(
				"item_58",
				"The lost boot of old man Jenkins.",
				"La bota perdida del viejo Jenkins",
				"La botte perdue du vieux Jenkins.",
				"A bota perdida do velho Jenkins.",
				"Потерянный ботинок старика Дженкинса",
				"詹金斯老人丢失的靴子",
				"老人詹金斯遺失的靴子",
				"ジェンキンズ老人がなくした靴の片っぽ",
				"Der verlorene Stiefel vom Alten Jenkins",
				"Lo stivale perduto del vecchio Jenkins.",
				"젠킨스 할아버지의 잃어버린 장화입니다.",
				"รองเท้าบูทที่คุณตาเจนกินส์ทำหายไป",
				"But orang tua Jenkins yang hilang"
			));
			
			// Last row, at index 59, matching the final rowIds member. Once it is added,
			// Rows.Count is 60, the number of enum members, and every enum value has a row.
			Rows.Add(new TreasuresRow(
				"item_59",
				"Do you want to play?",
				"¿Quieres jugar?",
				"Tu veux jouer\u00A0?",
				"Você quer jogar?",
				"Хочешь поиграть?",
				"你想玩吗？",
				"你想玩嗎？",
				"遊ばない？",
				"Willst du spielen?",
				"Ti va di giocare?",
				"놀고 싶나요?",
				"อยากจะเล่นไหม?",
				"Anda ingin bermain?"
			));
		}
		/// <summary>
		/// Every read returns the same object. Any change a caller makes to Rows or rowNames
		/// through it is therefore seen by every other caller.
		/// </summary>
		public static Treasures Instance {get{return NestedTreasures.instance;}}

		/// <summary>
		/// Turns the name into a rowIds value with Enum.Parse, which matches member names
		/// case-sensitively and also accepts a numeric string. For example, "item_3" and "3" both
		/// parse to 3 and return Rows[3]. When the lookup fails, null is returned, so callers must
		/// check the result before using it.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString){
			// Starts as null so that when the catch runs, the method returns null rather than a
			// partly set value.
			IGoogle2uRow row = null;
			// The catch for ArgumentException covers an empty or unknown name. Because
			// ArgumentNullException and ArgumentOutOfRangeException derive from ArgumentException,
			// it also covers a null string and a numeric string such as "75" or "-1" that parses
			// but lies outside Rows. In each case Unity's Debug.LogError records the name and null
			// is returned.
			try{
				// Worked through for "item_42": Enum.Parse yields rowIds.item_42, the cast gives
				// 42, and Rows[42] is the row added with key "item_42". Parsing runs on every
				// call, so callers that already hold a rowIds value can use the enum overload
				// instead.
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}catch(ArgumentException){
				  // error message
				 Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}       
			// Null here means the name did not resolve to a row and the failure has already been
			// logged.
			return row;
		}

		/// <summary>
		/// Skips parsing and indexes Rows directly by the enum's numeric value. Use it when the
		/// caller already holds a rowIds value. The result is typed as IGoogle2uRow for code that
		/// works through the IGoogle2uDB interface.
		/// </summary>
		public IGoogle2uRow GetGenRow(rowIds in_RowID){
			// Null until the index read succeeds, which gives the method its fallback return
			// value.
			IGoogle2uRow row = null;
			try{
				// For rowIds.item_0 this reads Rows[0], for rowIds.item_59 it reads Rows[59]. The
				// cast relies on the enum values and the list positions staying in step.
				row = Rows[(int)in_RowID];
			}catch(KeyNotFoundException e){
				  // error message
				 Debug.LogError(in_RowID + " not found: " + e.Message);                
			}
			// Returns the same TreasuresRow object stored in Rows, seen through its interface
			// type.
			return row;
		}
		/// <summary>
		/// Same lookup as the enum overload of GetGenRow, but it returns the concrete TreasuresRow.
		/// Callers can then use that type's members without casting.
		/// </summary>
		public TreasuresRow GetRow (rowIds in_RowID)
		{
			// Null until the index read succeeds, which gives the method its fallback return
			// value.
			TreasuresRow row = null;
			try {
				// For rowIds.item_27 this reads Rows[27], the row whose key is "item_27".
				row = Rows[(int)in_RowID];
			} catch (KeyNotFoundException e) {
				  // error message
				 Debug.LogError (in_RowID + " not found: " + e.Message);                
			}
			// Returns the object held in Rows itself, so changes made to it are seen by every
			// later lookup of the same row.
			return row;
		}
		/// <summary>
		/// String counterpart that returns TreasuresRow. It follows the same Enum.Parse path and
		/// the same ArgumentException handling as the string overload of GetGenRow. So "item_59"
		/// returns the last row, while an unknown, empty or null name logs an error and returns
		/// null.
		/// </summary>
		public TreasuresRow GetRow (string in_RowString)
		{
			// Null until parsing and indexing both succeed, which gives the method its fallback
			// return value.
			TreasuresRow row = null;
			try {
				// The name is matched against enum members, not against the key stored in each
				// row. A row whose key string differed from its position would still be returned
				// for the name of that position.
				row = Rows[(int)Enum.Parse (typeof(rowIds), in_RowString)];
			} catch (ArgumentException) {
				  // error message
				 Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}       
			// Null only when parsing or indexing threw inside the try, which the catch has already
			// logged.
			return row;
		}
	}
}
