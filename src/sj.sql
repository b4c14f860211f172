-- sj1.mdb and sj2.mdb, the two term databases: a table for each subject, with rows sno 1..n to be filled.
CREATE TABLE 국 (sno INTEGER, sgno TEXT, aweekt TEXT);
CREATE TABLE 수 (sno INTEGER, sgno TEXT, aweekt TEXT);
CREATE TABLE 바 (sno INTEGER, sgno TEXT, aweekt TEXT);
CREATE TABLE 슬 (sno INTEGER, sgno TEXT, aweekt TEXT);
CREATE TABLE 즐 (sno INTEGER, sgno TEXT, aweekt TEXT);
CREATE TABLE 창 (sno INTEGER, sgno TEXT, aweekt TEXT);
CREATE TABLE 통 (sno INTEGER, sgno TEXT, aweekt TEXT);
CREATE TABLE 행 (sno INTEGER, sgno TEXT, aweekt TEXT);
