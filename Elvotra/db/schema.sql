-- Elvotra's database: the tables the code reads and writes, and the rows it expects.
-- The build turns this file into NutriCIS.sdf (an SQLite file) beside Elvotra.exe.
-- Guids are stored as text, as the SqlServerCe stand-in binds them.

CREATE TABLE Person (PersonID uniqueidentifier PRIMARY KEY, Name nvarchar(100) NOT NULL, Gender nvarchar(1) NOT NULL, DOB datetime NULL, IsActive bit NOT NULL);
CREATE TABLE Goals (GoalID uniqueidentifier PRIMARY KEY, PersonID uniqueidentifier NOT NULL, Calories int NOT NULL, TargetWeight float NOT NULL, WeightUnits nvarchar(10) NOT NULL, StartDate datetime NOT NULL, EndDate datetime NULL, IsActive bit NOT NULL);
CREATE TABLE HeightHistory (HeightID uniqueidentifier PRIMARY KEY, PersonID uniqueidentifier NOT NULL, Height float NOT NULL, HeightUnits nvarchar(10) NOT NULL, HeightDate datetime NOT NULL, IsActive bit NOT NULL);
CREATE TABLE WeightHistory (WeightID uniqueidentifier PRIMARY KEY, PersonID uniqueidentifier NOT NULL, Weight float NOT NULL, WeightUnits nvarchar(10) NOT NULL, WeightDate datetime NOT NULL, IsActive bit NOT NULL);
CREATE TABLE PersonID (userid uniqueidentifier PRIMARY KEY, PersonID uniqueidentifier NOT NULL, email nvarchar(100) NOT NULL, password nvarchar(100) NOT NULL, idtype nvarchar(10) NOT NULL, IsActive bit NOT NULL);
CREATE TABLE Day (DayID uniqueidentifier PRIMARY KEY, PersonID uniqueidentifier NOT NULL, reported bit NOT NULL, MonitorDate datetime NOT NULL);
CREATE TABLE Meals (MealID uniqueidentifier PRIMARY KEY, DayID uniqueidentifier NOT NULL, Type nvarchar(1) NOT NULL, Reported bit NOT NULL);
CREATE TABLE DailyFood (FoodID uniqueidentifier PRIMARY KEY, MealID uniqueidentifier NOT NULL, FoodNo nvarchar(40) NOT NULL, Calories float NOT NULL, Num_Units float NOT NULL, Unit_Desc nvarchar(100) NOT NULL, Food_Desc nvarchar(200) NOT NULL, SingleServWght float NOT NULL, FdGrp_Cd nvarchar(4) NOT NULL, MealType nvarchar(1), PersonID uniqueidentifier);

CREATE TABLE Gender (Code nvarchar(1) PRIMARY KEY, Description nvarchar(20) NOT NULL);
CREATE TABLE MealType (Code nvarchar(1) PRIMARY KEY, Description nvarchar(20) NOT NULL);
CREATE TABLE IDTYPE (Code nvarchar(10) PRIMARY KEY, Description nvarchar(40) NOT NULL);
CREATE TABLE FD_GROUP (FdGrp_CD nvarchar(4) PRIMARY KEY, FdGrp_Desc nvarchar(60) NOT NULL);

-- The food catalogue: Calories are kcal per 100 g, Gm_Wgt the grams of one Amount_Desc.
CREATE TABLE RefFood (FoodID nvarchar(40) PRIMARY KEY, FoodNo nvarchar(40) NOT NULL, Food_Desc nvarchar(200) NOT NULL, Amount float NOT NULL, Amount_Desc nvarchar(100) NOT NULL, Gm_Wgt float NOT NULL, Calories float NOT NULL, FdGrp_Cd nvarchar(4) NOT NULL);
-- Nutrients of one serving, per food number. NutrientType: 0 calories, 1 total fat, 2 saturated
-- fat, 3 trans fat, 4 cholesterol, 5 sodium, 6 sugar, 7 carbohydrates, 8 fiber, 9 protein.
CREATE TABLE Nutrients (NutrientID nvarchar(40) PRIMARY KEY, FoodNo nvarchar(40) NOT NULL, NutrientType int NOT NULL, Amount float NOT NULL);
CREATE INDEX NutrientsFoodNo ON Nutrients (FoodNo);

INSERT INTO Gender VALUES ('F', 'Female'), ('M', 'Male');
INSERT INTO MealType VALUES ('B', 'Breakfast'), ('L', 'Lunch'), ('D', 'Dinner'), ('S', 'Snacks');
INSERT INTO IDTYPE VALUES ('Live', 'Windows Live ID');
INSERT INTO FD_GROUP VALUES
 ('0100', 'Dairy and Egg Products'), ('0200', 'Spices and Herbs'), ('0300', 'Baby Foods'),
 ('0500', 'Poultry Products'), ('0600', 'Soups, Sauces, and Gravies'), ('0800', 'Breakfast Cereals'),
 ('0900', 'Fruits and Fruit Juices'), ('1000', 'Pork Products'), ('1100', 'Vegetables'),
 ('1200', 'Nut and Seed Products'), ('1300', 'Beef Products'), ('1400', 'Beverages'),
 ('1500', 'Finfish and Shellfish'), ('1600', 'Legumes'), ('1800', 'Baked Products'),
 ('1900', 'Sweets'), ('2000', 'Cereal Grains and Pasta'), ('2100', 'Fast Foods'),
 ('2200', 'Meals, Entrees, and Sidedishes'), ('2500', 'Snacks'), ('3500', 'Ethnic Foods'),
 ('3600', 'My Foods');

INSERT INTO RefFood VALUES
 ('01123', '01123', 'Egg, whole, hard-boiled', 1, 'large', 50, 155, '0100'),
 ('01077', '01077', 'Milk, whole', 1, 'cup', 244, 61, '0100'),
 ('01270', '01270', 'Cheese, cheddar', 1, 'slice', 28, 403, '0100'),
 ('05064', '05064', 'Chicken breast, roasted', 1, 'breast', 172, 165, '0500'),
 ('08120', '08120', 'Oats, rolled, cooked', 1, 'cup', 234, 71, '0800'),
 ('09003', '09003', 'Apple, raw, with skin', 1, 'medium', 182, 52, '0900'),
 ('09040', '09040', 'Banana, raw', 1, 'medium', 118, 89, '0900'),
 ('09200', '09200', 'Orange juice', 1, 'cup', 248, 45, '0900'),
 ('11090', '11090', 'Broccoli, boiled', 1, 'cup', 156, 35, '1100'),
 ('12061', '12061', 'Almonds', 1, 'oz', 28, 579, '1200'),
 ('13364', '13364', 'Beef, ground, 85% lean, broiled', 1, 'patty', 85, 250, '1300'),
 ('15076', '15076', 'Salmon, Atlantic, baked', 1, 'fillet', 154, 206, '1500'),
 ('18064', '18064', 'Bread, whole-wheat', 1, 'slice', 32, 247, '1800'),
 ('19095', '19095', 'Chocolate, dark', 1, 'oz', 28, 546, '1900'),
 ('20045', '20045', 'Rice, white, cooked', 1, 'cup', 158, 130, '2000'),
 ('21138', '21138', 'Hamburger, single patty, plain', 1, 'sandwich', 110, 272, '2100'),
 ('25003', '25003', 'Popcorn, air-popped', 1, 'cup', 8, 387, '2500');

-- One serving each: calories, fat, saturated fat, trans fat, cholesterol (mg), sodium (mg),
-- sugar, carbohydrates, fiber, protein (g).
INSERT INTO Nutrients (NutrientID, FoodNo, NutrientType, Amount)
 SELECT FoodNo || '-' || t, FoodNo, t, v FROM (
  SELECT '01123' AS FoodNo, 0 AS t, 78 AS v UNION ALL SELECT '01123', 1, 5.3 UNION ALL SELECT '01123', 2, 1.6 UNION ALL SELECT '01123', 3, 0 UNION ALL SELECT '01123', 4, 186 UNION ALL SELECT '01123', 5, 62 UNION ALL SELECT '01123', 6, 0.6 UNION ALL SELECT '01123', 7, 0.6 UNION ALL SELECT '01123', 8, 0 UNION ALL SELECT '01123', 9, 6.3
  UNION ALL SELECT '01077', 0, 149 UNION ALL SELECT '01077', 1, 7.9 UNION ALL SELECT '01077', 2, 4.6 UNION ALL SELECT '01077', 3, 0.3 UNION ALL SELECT '01077', 4, 24 UNION ALL SELECT '01077', 5, 105 UNION ALL SELECT '01077', 6, 12.3 UNION ALL SELECT '01077', 7, 11.7 UNION ALL SELECT '01077', 8, 0 UNION ALL SELECT '01077', 9, 7.7
  UNION ALL SELECT '01270', 0, 113 UNION ALL SELECT '01270', 1, 9.3 UNION ALL SELECT '01270', 2, 5.3 UNION ALL SELECT '01270', 3, 0.3 UNION ALL SELECT '01270', 4, 29 UNION ALL SELECT '01270', 5, 174 UNION ALL SELECT '01270', 6, 0.1 UNION ALL SELECT '01270', 7, 0.4 UNION ALL SELECT '01270', 8, 0 UNION ALL SELECT '01270', 9, 7
  UNION ALL SELECT '05064', 0, 284 UNION ALL SELECT '05064', 1, 6.2 UNION ALL SELECT '05064', 2, 1.7 UNION ALL SELECT '05064', 3, 0 UNION ALL SELECT '05064', 4, 146 UNION ALL SELECT '05064', 5, 127 UNION ALL SELECT '05064', 6, 0 UNION ALL SELECT '05064', 7, 0 UNION ALL SELECT '05064', 8, 0 UNION ALL SELECT '05064', 9, 53.4
  UNION ALL SELECT '08120', 0, 166 UNION ALL SELECT '08120', 1, 3.6 UNION ALL SELECT '08120', 2, 0.6 UNION ALL SELECT '08120', 3, 0 UNION ALL SELECT '08120', 4, 0 UNION ALL SELECT '08120', 5, 9 UNION ALL SELECT '08120', 6, 0.6 UNION ALL SELECT '08120', 7, 28.1 UNION ALL SELECT '08120', 8, 4 UNION ALL SELECT '08120', 9, 5.9
  UNION ALL SELECT '09003', 0, 95 UNION ALL SELECT '09003', 1, 0.3 UNION ALL SELECT '09003', 2, 0.1 UNION ALL SELECT '09003', 3, 0 UNION ALL SELECT '09003', 4, 0 UNION ALL SELECT '09003', 5, 2 UNION ALL SELECT '09003', 6, 18.9 UNION ALL SELECT '09003', 7, 25.1 UNION ALL SELECT '09003', 8, 4.4 UNION ALL SELECT '09003', 9, 0.5
  UNION ALL SELECT '09040', 0, 105 UNION ALL SELECT '09040', 1, 0.4 UNION ALL SELECT '09040', 2, 0.1 UNION ALL SELECT '09040', 3, 0 UNION ALL SELECT '09040', 4, 0 UNION ALL SELECT '09040', 5, 1 UNION ALL SELECT '09040', 6, 14.4 UNION ALL SELECT '09040', 7, 27 UNION ALL SELECT '09040', 8, 3.1 UNION ALL SELECT '09040', 9, 1.3
  UNION ALL SELECT '09200', 0, 112 UNION ALL SELECT '09200', 1, 0.5 UNION ALL SELECT '09200', 2, 0.1 UNION ALL SELECT '09200', 3, 0 UNION ALL SELECT '09200', 4, 0 UNION ALL SELECT '09200', 5, 2 UNION ALL SELECT '09200', 6, 20.8 UNION ALL SELECT '09200', 7, 25.8 UNION ALL SELECT '09200', 8, 0.5 UNION ALL SELECT '09200', 9, 1.7
  UNION ALL SELECT '11090', 0, 55 UNION ALL SELECT '11090', 1, 0.6 UNION ALL SELECT '11090', 2, 0.1 UNION ALL SELECT '11090', 3, 0 UNION ALL SELECT '11090', 4, 0 UNION ALL SELECT '11090', 5, 64 UNION ALL SELECT '11090', 6, 2.2 UNION ALL SELECT '11090', 7, 11.2 UNION ALL SELECT '11090', 8, 5.1 UNION ALL SELECT '11090', 9, 3.7
  UNION ALL SELECT '12061', 0, 164 UNION ALL SELECT '12061', 1, 14.2 UNION ALL SELECT '12061', 2, 1.1 UNION ALL SELECT '12061', 3, 0 UNION ALL SELECT '12061', 4, 0 UNION ALL SELECT '12061', 5, 0 UNION ALL SELECT '12061', 6, 1.2 UNION ALL SELECT '12061', 7, 6.1 UNION ALL SELECT '12061', 8, 3.5 UNION ALL SELECT '12061', 9, 6
  UNION ALL SELECT '13364', 0, 213 UNION ALL SELECT '13364', 1, 13.1 UNION ALL SELECT '13364', 2, 5 UNION ALL SELECT '13364', 3, 0.8 UNION ALL SELECT '13364', 4, 77 UNION ALL SELECT '13364', 5, 61 UNION ALL SELECT '13364', 6, 0 UNION ALL SELECT '13364', 7, 0 UNION ALL SELECT '13364', 8, 0 UNION ALL SELECT '13364', 9, 22
  UNION ALL SELECT '15076', 0, 317 UNION ALL SELECT '15076', 1, 19.4 UNION ALL SELECT '15076', 2, 3.9 UNION ALL SELECT '15076', 3, 0 UNION ALL SELECT '15076', 4, 97 UNION ALL SELECT '15076', 5, 94 UNION ALL SELECT '15076', 6, 0 UNION ALL SELECT '15076', 7, 0 UNION ALL SELECT '15076', 8, 0 UNION ALL SELECT '15076', 9, 34
  UNION ALL SELECT '18064', 0, 79 UNION ALL SELECT '18064', 1, 1.1 UNION ALL SELECT '18064', 2, 0.2 UNION ALL SELECT '18064', 3, 0 UNION ALL SELECT '18064', 4, 0 UNION ALL SELECT '18064', 5, 146 UNION ALL SELECT '18064', 6, 1.8 UNION ALL SELECT '18064', 7, 13.8 UNION ALL SELECT '18064', 8, 1.9 UNION ALL SELECT '18064', 9, 4
  UNION ALL SELECT '19095', 0, 153 UNION ALL SELECT '19095', 1, 8.7 UNION ALL SELECT '19095', 2, 5 UNION ALL SELECT '19095', 3, 0 UNION ALL SELECT '19095', 4, 1 UNION ALL SELECT '19095', 5, 6 UNION ALL SELECT '19095', 6, 6.8 UNION ALL SELECT '19095', 7, 16.9 UNION ALL SELECT '19095', 8, 3.1 UNION ALL SELECT '19095', 9, 2.2
  UNION ALL SELECT '20045', 0, 205 UNION ALL SELECT '20045', 1, 0.4 UNION ALL SELECT '20045', 2, 0.1 UNION ALL SELECT '20045', 3, 0 UNION ALL SELECT '20045', 4, 0 UNION ALL SELECT '20045', 5, 2 UNION ALL SELECT '20045', 6, 0.1 UNION ALL SELECT '20045', 7, 44.5 UNION ALL SELECT '20045', 8, 0.6 UNION ALL SELECT '20045', 9, 4.3
  UNION ALL SELECT '21138', 0, 299 UNION ALL SELECT '21138', 1, 13.8 UNION ALL SELECT '21138', 2, 4.1 UNION ALL SELECT '21138', 3, 0.5 UNION ALL SELECT '21138', 4, 35 UNION ALL SELECT '21138', 5, 499 UNION ALL SELECT '21138', 6, 6.4 UNION ALL SELECT '21138', 7, 29.6 UNION ALL SELECT '21138', 8, 1.3 UNION ALL SELECT '21138', 9, 14.8
  UNION ALL SELECT '25003', 0, 31 UNION ALL SELECT '25003', 1, 0.4 UNION ALL SELECT '25003', 2, 0 UNION ALL SELECT '25003', 3, 0 UNION ALL SELECT '25003', 4, 0 UNION ALL SELECT '25003', 5, 1 UNION ALL SELECT '25003', 6, 0.1 UNION ALL SELECT '25003', 7, 6.2 UNION ALL SELECT '25003', 8, 1.2 UNION ALL SELECT '25003', 9, 1
 );
